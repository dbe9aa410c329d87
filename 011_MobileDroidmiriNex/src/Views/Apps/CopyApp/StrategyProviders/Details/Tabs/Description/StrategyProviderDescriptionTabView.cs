/*
 * Fragment tab that renders a strategy provider's description, supplied as HTML by the view model,
 * in a WebView. The WebView gets a shared client once the layout exists, and the binding pushes
 * HTML content into it.
 */
using Android.Runtime;
using Android.Webkit;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.WebView;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Description;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.Description
{
    public class StrategyProviderDescriptionTabView : TabFragment<IStrategyProviderDescriptionTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.fragment_strategy_provider_description_tab;

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            // The shared client keeps links in the view and sends mail links out.
            var client = new CommonWebViewClient();
            DescriptionWebView.SetWebViewClient(client);
        }

        protected override void CreateBindings(Android.Views.View view, BindingDescriptionSet<BaseFragment<IStrategyProviderDescriptionTabViewModel>, IStrategyProviderDescriptionTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Whenever DescriptionAsHtml changes, new HTML content is loaded into the same WebView
            // through BindHtmlContent.
            bindingSet.BindHtmlContent(DescriptionWebView, vm => vm.DescriptionAsHtml);
        }

        /// <summary>
        /// The lookup is repeated on every access, so the layout must include a WebView with this
        /// id.
        /// </summary>
        private Android.Webkit.WebView DescriptionWebView => this.FindViewById<Android.Webkit.WebView>(Resource.Id.webView);
    }
}
