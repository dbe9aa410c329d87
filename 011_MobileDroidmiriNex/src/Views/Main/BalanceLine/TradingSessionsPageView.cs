/*
 * A bindable page view for trading sessions. It binds three text views to the view model's prefix,
 * sessions and time values, and gives its one time header a localized label. The BindableView base
 * class uses LayoutId, CreateBindings and Localize and decides when to call them.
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
    /// The registered Java name lets layout XML use mirinex.TradingSessionsPageView as the tag.
    /// </summary>
    [global::Android.Runtime.Register("mirinex.TradingSessionsPageView")]
	public class TradingSessionsPageView : BindableView<TradingSessionsPageView, ITradingSessionsPageViewModel>
    {
		/// <summary>
		/// Android uses this constructor when it inflates the view from layout XML.
		/// </summary>
		public TradingSessionsPageView(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		protected override int LayoutId => Resource.Layout.TradingSessionsPageView;

		protected override void CreateBindings(BindingDescriptionSet<TradingSessionsPageView, ITradingSessionsPageViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			// Each view is looked up inline with FindViewById when the bindings are created. Every
			// id must be present in the TradingSessionsPageView layout, or a null view is bound.
			bindingSet.BindText(FindViewById<Android.Widget.TextView>(Resource.Id.TradingSessionsPrefixTextView), vm => vm.TradingSessionsPrefix)
			          .BindText(FindViewById<Android.Widget.TextView>(Resource.Id.TradingSessionsTextView), vm => vm.TradingSessions)
			          .BindText(FindViewById<Android.Widget.TextView>(Resource.Id.TimeTextView), vm => vm.Time);
		}

		protected override void Localize()
		{
			// Only the time header is localized here; the prefix comes from the view model through
			// its binding.
			FindViewById<Android.Widget.TextView>(Resource.Id.TimeHeaderTextView).Text = MobileStrings.Time;
		}
    }
}
