/*
 * Base fragment that configures an embedded WebView with JavaScript and DOM storage, a
 * history-reporting client, a file-choosing chrome client and a JavaScript bridge. It ties the
 * app's back-press event to web history: a back press goes back in the page only if the view can
 * go back and is not on its root page. After every history update and back press, the result is
 * published to a shared can-go-back service. Event subscriptions made in OnLayoutCreated are
 * removed in OnLayoutDestroy.
 */
using Android.Graphics;
using Android.Webkit;
using Core.Framework.Extension.Application;
using Mobile.Droid.miriNex.Views.WebView;
using Mobile.Droid.miriNex.Views.WebView.JavaScriptBridges;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.WebView;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Droid.miriNex.Views.Browser
{
    public class InnerBrowserViewBase<TViewModel> : BaseFullScreenFragment<TViewModel>
        where TViewModel : class, INavigatableViewModel
    {
        /// <summary>
        /// Shared flag that other code can read; only UpdateCanGoBack writes to it.
        /// </summary>
        private readonly ICanGoBackOnWebViewService _canGoBackOnWebViewService;
        private readonly IWebViewContainerBackPressedEventSource _webViewContainerBackPressedEventSource;

        private CommonWebViewClient _webViewClient;

        protected InnerBrowserViewBase()
        {
            _webViewContainerBackPressedEventSource = Resolver.Instance.Resolve<IWebViewContainerBackPressedEventSource>();
            _canGoBackOnWebViewService = Resolver.Instance.Resolve<ICanGoBackOnWebViewService>();
        }

        protected override int LayoutId => Resource.Layout.BrowserView;

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            WebView.Settings.JavaScriptEnabled = true;
            WebView.Settings.DomStorageEnabled = true;
            
            WebView.Settings.SetAppCacheEnabled(false);
            
            // Kept in a field so its handler can be detached on destroy and its IsOnRootPage value
            // read.
            _webViewClient = new CommonWebViewClient();
            _webViewClient.VisitedHistoryUpdated += OnVisitedHistoryUpdated;

            _webViewContainerBackPressedEventSource.BackPressed += OnBackPressed;

            WebView.SetWebViewClient(_webViewClient);
            WebView.SetWebChromeClient(new FileChooseSupportWebChromeClient());
            // Page scripts reach the bridge object through this name.
            WebView.AddJavascriptInterface(new NavigateToExternalBrowserJavaScriptBridge(), "NavigateToExternalBrowserJavaScriptBridge");
        }

        protected virtual void OnVisitedHistoryUpdated(string url)
        {
            UpdateCanGoBack();
        }

        private void OnBackPressed()
        {
            // Back presses that arrive before inflation or after teardown are ignored.
            if (!IsLayoutInflated)
                return;

            // Refreshes the flag first; if going back is not possible, the web view is left
            // untouched.
            if (!UpdateCanGoBack())
                return;

            WebView.GoBack();

            // Recomputed after GoBack so the service reflects the new history position.
            UpdateCanGoBack();
        }

        private bool UpdateCanGoBack()
        {
            // Returns false without touching the service when the view or client is not set up
            // yet.
            if (WebView == null || _webViewClient == null)
                return false;

            // For example, if there is an earlier page but the client reports the root page, the
            // result is false, so back presses are no longer handled inside the web view.
            var canGoBack = WebView.CanGoBack() && !_webViewClient.IsOnRootPage;

            _canGoBackOnWebViewService.CanGoBack = canGoBack;
            return canGoBack;
        }

        protected override void OnLayoutDestroy()
        {
            // Unsubscribing stops the shared event source from calling into a destroyed layout.
            _webViewContainerBackPressedEventSource.BackPressed -= OnBackPressed;
            _webViewClient.VisitedHistoryUpdated -= OnVisitedHistoryUpdated;
            base.OnLayoutDestroy();
        }

        protected virtual Android.Webkit.WebView WebView => FindViewById<Android.Webkit.WebView>(Resource.Id.webView);

        public bool DoNotMoveRegion => throw null;
    }
}
