/*
 * Shows a chart title with a demo or live badge, each badge's visibility bound to its own flag.
 * The badge texts are set once from localized strings, not through bindings.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.ViewModels.Converters;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart
{
	[Register("mirinex.StrategyProviderTitleView")]
	public class StrategyProviderTitleView : BindableView<StrategyProviderTitleView, IStrategyProviderTitleViewModel>
	{
		/// <summary>
		/// This constructor is for creating the view from code; it passes no attributes to the base
		/// class.
		/// </summary>
		public StrategyProviderTitleView(Context context)
			: base(context, null)
		{
		}

		public StrategyProviderTitleView(Context context, IAttributeSet attributeSet)
			: base(context, attributeSet)
		{
		}

		protected override int LayoutId => Resource.Layout.item_platform_roi_chart_title;

		protected override void CreateBindings(BindingDescriptionSet<StrategyProviderTitleView, IStrategyProviderTitleViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			var demoTextView = FindViewById<TextView>(Resource.Id.demoTextView);
			var liveTextView = FindViewById<TextView>(Resource.Id.liveTextView);
			var titleTextView = FindViewById<TextView>(Resource.Id.titleTextView);
			bindingSet
				.BindVisibility(demoTextView, vm => vm.IsDemo)
				.BindVisibility(liveTextView, vm => vm.IsLive)
				.BindText(titleTextView, vm => vm.Title);
		}

		/// <summary>
		/// Both badge views are looked up here directly, so the layout must contain these ids.
		/// </summary>
		protected override void Localize()
		{
			base.Localize();

			FindViewById<TextView>(Resource.Id.demoTextView).Text = MobileStrings.Demo;
			FindViewById<TextView>(Resource.Id.liveTextView).Text = MobileStrings.Live;
		}
	}
}
