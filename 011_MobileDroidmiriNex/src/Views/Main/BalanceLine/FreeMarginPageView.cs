/*
 * A bindable page view that shows four margin figures from its view model, each under a localized
 * header. It gives the BindableView base class the layout to inflate (LayoutId), a set of text
 * bindings (CreateBindings) and a localization step (Localize). The base class decides when these
 * are called.
 */
using Android.Content;
using Android.Util;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.BalanceLine;

namespace Mobile.Droid.miriNex.Views.Main.BalanceLine
{
	/// <summary>
	/// The registered Java name lets layout XML refer to this view as mirinex.FreeMarginPageView,
	/// so renaming it breaks any layout that uses that tag.
	/// </summary>
	[global::Android.Runtime.Register("mirinex.FreeMarginPageView")]
	public class FreeMarginPageView : BindableView<FreeMarginPageView, IFreeMarginPageViewModel>
    {
		/// <summary>
		/// This constructor, taking a Context and an IAttributeSet, is the one Android calls when
		/// it inflates the view from layout XML.
		/// </summary>
		public FreeMarginPageView(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		protected override int LayoutId => Resource.Layout.FreeMarginPageView;

		protected override void CreateBindings(BindingDescriptionSet<FreeMarginPageView, IFreeMarginPageViewModel> bindingSet)
		{
			// The base bindings are added first, and the four text bindings are then added to the
			// same set.
			base.CreateBindings(bindingSet);

			// Each BindText call returns the binding set, so the calls chain. The values are free
			// margin, margin used, margin level and stop-out level, each going to its own text
			// view.
			bindingSet.BindText(FreeMarginTextView, vm => vm.FreeMargin).BindText(MarginTextView, vm => vm.MarginUsed)
			          .BindText(MarginLevelTextView, vm => vm.MarginLevel)
			          .BindText(StopoutMarginLevelTextView, vm => vm.MarginStopoutLevel);
		}

		protected override void Localize()
		{
			// The header labels are set once from MobileStrings and are not bound to the view
			// model.
			FreeMarginHeaderTextView.Text = MobileStrings.FreeMargin;
			MarginHeaderTextView.Text = MobileStrings.MarginUsed;
			MarginLevelHeaderTextView.Text = MobileStrings.MarginLevel;
			StopoutMarginLevelHeaderTextView.Text = MobileStrings.StopOut;
		}

		/// <summary>
		/// These properties call FindViewById on every access rather than caching the result.
		/// FindViewById returns null if the id is not in the inflated layout, so they only work
		/// once the layout has been inflated.
		/// </summary>
		private Android.Widget.TextView StopoutMarginLevelTextView => FindViewById<Android.Widget.TextView>(Resource.Id.StopoutMarginLevelTextView);

		private Android.Widget.TextView MarginLevelTextView => FindViewById<Android.Widget.TextView>(Resource.Id.MarginLevelTextView);

		private Android.Widget.TextView MarginTextView => FindViewById<Android.Widget.TextView>(Resource.Id.MarginTextView);

		private Android.Widget.TextView FreeMarginTextView => FindViewById<Android.Widget.TextView>(Resource.Id.FreeMarginTextView);

		private Android.Widget.TextView StopoutMarginLevelHeaderTextView => FindViewById<Android.Widget.TextView>(Resource.Id.StopoutMarginLevelHeaderTextView);

        private Android.Widget.TextView MarginLevelHeaderTextView => FindViewById<Android.Widget.TextView>(Resource.Id.MarginLevelHeaderTextView);

		private Android.Widget.TextView MarginHeaderTextView => FindViewById<Android.Widget.TextView>(Resource.Id.MarginHeaderTextView);

		private Android.Widget.TextView FreeMarginHeaderTextView => FindViewById<Android.Widget.TextView>(Resource.Id.FreeMarginHeaderTextView);

    }
}
