/*
 * Shows a strategy provider's description as HTML inside a WebView tab. When the layout is
 * created, the WebView gets a CommonWebViewClient. The binding step then connects the view model's
 * DescriptionAsHtml property to that WebView through BindHtmlContent.
 */
using Android.OS;
using Android.Views;
using Android.Webkit;
using Common.Domain.Application;
using Mobile.Droid.miriNex.CoreBinding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Theming.Colors.SemanticColors;
using Mobile.Droid.miriNex.Views.WebView;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs;
using Core.Binding;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs
{
    public class StrategyProviderDescriptionTabView : TabFragment<IStrategyProviderDescriptionTabViewModel>
    {
        #region Widgets

        private Android.Webkit.WebView DescriptionWebView => FindViewById<Android.Webkit.WebView>(Resource.Id.expertDescriptionTabView_descriptionWebView);

        #endregion

        #region Properties

        protected override int LayoutId => Resource.Layout.strategy_provider_description_tab_view;
        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            // A new client is built each time OnLayoutCreated runs, so a recreated layout gets its
            // own client and does not reuse the one from an earlier view.
            var client = new CommonWebViewClient(true);
            DescriptionWebView.SetWebViewClient(client);
        }
        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IStrategyProviderDescriptionTabViewModel>, IStrategyProviderDescriptionTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The base bindings are registered first, and then the HTML content binding targets
            // the WebView found under the description id.
            bindingSet.BindHtmlContent(DescriptionWebView, vm => vm.DescriptionAsHtml);
        }

         public bool DoNotMoveRegion => false;

        #endregion
    }
}
