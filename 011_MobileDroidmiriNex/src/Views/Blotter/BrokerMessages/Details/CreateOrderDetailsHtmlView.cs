/*
 * Fragment page that renders a broker message's HTML in a WebView together with a trade panel.
 * When IsSymbolApplicable is true, AutochartistTradeView is shown and bound to TradeViewModel;
 * when it is false, a not-applicable text is shown instead. OnLayoutCreated inflates a ViewStub in
 * the BrokerMessageHtmlControl layout. After the bindings are built, the WebView receives a
 * CommonWebViewClient.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Webkit;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Browser;
using Mobile.Droid.miriNex.Views.WebView;
using Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages.Details;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using View = Android.Views.View;

namespace Mobile.Droid.miriNex.Views.Blotter.BrokerMessages.Details
{
	public class CreateOrderDetailsHtmlView : InnerBrowserViewBase<CreateOrderHtmlViewModel>
	{
		protected override int LayoutId => Resource.Layout.BrokerMessageHtmlControl;

		protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseFragment<CreateOrderHtmlViewModel>, CreateOrderHtmlViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			bindingSet
				.BindInvertedVisibility(SymbolIsNotApplicableTextView, vm => vm.IsSymbolApplicable)
				.BindVisibility(AutochartistTradeView, vm => vm.IsSymbolApplicable)
				.BindDataContext(AutochartistTradeView, vm => vm.TradeViewModel)
				.BindHtmlContent(WebView, (vm => vm.Html))
				;

			// Setting a client replaces any installed earlier, so page loads in this view go
			// through CommonWebViewClient.
			WebView.SetWebViewClient(new CommonWebViewClient());
		}

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
			Inflate();
        }

        /// <summary>
        /// A ViewStub inflates only once and then leaves the view hierarchy, so a second call would
        /// find no stub in place. This relies on OnLayoutCreated running a single time per layout.
        /// </summary>
        private void Inflate()
        {
			ViewStub.Inflate();
        }

		private ViewStub ViewStub => FindViewById<ViewStub>(Resource.Id.ViewStub);

		protected override Android.Webkit.WebView WebView => FindViewById<Android.Webkit.WebView>(Resource.Id.WebView);

		private TextView SymbolIsNotApplicableTextView => FindViewById<TextView>(Resource.Id.SymbolIsNotApplicableTextView);

		private AutochartistTradeView AutochartistTradeView => FindViewById<AutochartistTradeView>(Resource.Id.AutochartistTradeView);
    }
}
