/*
 * Base class for invite tabs that host a web page. Once the layout exists, it configures the
 * WebView with JavaScript and DOM storage on and the app cache off. It then registers JavaScript
 * bridges, a chrome client that supports file choosing, and a view client whose page-change and
 * HTTP-error events feed back into the fragment. CurrentUrl holds the requested address and
 * triggers loads, while CurrentWebViewUrl holds the address the WebView reports; both properties
 * raise change events for bindings. Swipes on the WebView decide IsHorizontalSwipeLocked. Handlers
 * attached in OnLayoutCreated are detached in OnLayoutDestroy.
 */
using System;
using Android.Views;
using Android.Webkit;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Views.GestureRecognizers;
using Mobile.Droid.miriNex.Views.WebView;
using JetBrains.Annotations;
using Core.Framework.Extension.Application;
using Mobile.Droid.miriNex.Views.WebView.JavaScriptBridges;
using Mobile.ViewModels.Base.Tabs;
using Mobile.Droid.Infrastructure.Views;

namespace Mobile.Droid.miriNex.Views.Apps.Invite
{
    public abstract class InviteBaseWebViewTabView<TViewModel> : TabFragment<TViewModel>
        where TViewModel : class, ITabViewModel
    {
        protected override int LayoutId => Resource.Layout.invite_web_view_tab;

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(InviteBaseWebViewTabView<TViewModel>));

        /// <summary>
        /// Created once and reused when the layout is created again. Handlers added in
        /// OnLayoutCreated must therefore be removed in OnLayoutDestroy, or a second creation would
        /// subscribe them twice.
        /// </summary>
        private CommonWebViewClient? _commonWebViewClient;

        /// <summary>
        /// The address requested through bindings; it can differ from _currentWebViewUrl until the
        /// WebView reports a navigation.
        /// </summary>
        private string? _currentUrl;

        private string? _currentWebViewUrl;
        private bool _isHorizontalSwipeLocked;

        protected Android.Webkit.WebView WebView => this.FindViewById<Android.Webkit.WebView>(Resource.Id.web_view)!;
        private SwipeGestureListener? _swipeGestureListener;

        /// <summary>
        /// Subclasses request a fresh address here; the base class calls this on 401 or 429
        /// responses.
        /// </summary>
        protected abstract void RequestUrlUpdate();

        public bool IsHorizontalSwipeLocked
        {
            get => _isHorizontalSwipeLocked;
            set
            {
                // Assigning an equal value returns early, so IsHorizontalSwipeLockedChanged fires
                // only on real changes.
                if (_isHorizontalSwipeLocked == value)
                    return;

                _isHorizontalSwipeLocked = value;
                IsHorizontalSwipeLockedChanged.Raise();
            }
        }

        [UsedImplicitly]
        public event EventHandler? IsHorizontalSwipeLockedChanged;

        public override InflatePriority InflatePriority => InflatePriority.Immediately;

        [UsedImplicitly]
        public string? CurrentUrl
        {
            get => _currentUrl;
            set
            {
                // The value is stored even when no load follows, so the getter always returns the
                // last requested address. If the WebView already reports "a" and "a" is set,
                // nothing loads; null or empty values are also stored but never loaded.
                _currentUrl = value;
                if (_currentUrl == _currentWebViewUrl)
                    return;

                if (_currentUrl.IsNullOrEmpty())
                    return;

                _logger.Info($"Navigating to {_currentUrl}");
                WebView?.LoadUrl(_currentUrl);
            }
        }

        [UsedImplicitly]
        public string? CurrentWebViewUrl
        {
            get => _currentWebViewUrl;
            set
            {
                // There is no equality check here; OnPageChanged compares the addresses before
                // assigning.
                _currentWebViewUrl = value;
                CurrentWebViewUrlChanged.Raise();
            }
        }

        [UsedImplicitly]
        public event EventHandler? CurrentWebViewUrlChanged;

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            _commonWebViewClient ??= new CommonWebViewClient();

            WebView.SetWebViewClient(_commonWebViewClient);
            WebView.Settings.JavaScriptEnabled = true;
            WebView.Settings.DomStorageEnabled = true;
            WebView.Settings.SetAppCacheEnabled(false);

            AttachMessagingBetweenWebViewAndApp();

            // A new chrome client is set on each layout creation, while the view client is reused.
            WebView.SetWebChromeClient(new FileChooseSupportWebChromeClient());

            _commonWebViewClient.VisitedHistoryUpdated += OnPageChanged;
            _commonWebViewClient.ReceivedHttpError += OnReceivedHttpError;

            // A new listener is made on each creation. The touch listener feeds a GestureDetector,
            // whose Swiped events reach SetIsSwipeLocked.
            _swipeGestureListener = new SwipeGestureListener();
            _swipeGestureListener.Swiped += SetIsSwipeLocked;
            var detector = new GestureDetector(Context, _swipeGestureListener);
            WebView.SetOnTouchListener(new OnTouchListener(detector));
        }

        private void OnReceivedHttpError(string url, int statusCode)
        {
            // These two status codes re-request the page address through the subclass; all other
            // codes are ignored.
            if (statusCode == 401
                || statusCode == 429)
            {
                RequestUrlUpdate();
            }
        }

        private void AttachMessagingBetweenWebViewAndApp()
        {
            WebView.NotNull().AddJavascriptInterface(new NavigateToExternalBrowserJavaScriptBridge(), nameof(NavigateToExternalBrowserJavaScriptBridge));
            WebView.NotNull().AddJavascriptInterface(new NavigateToManageProfileJavaScriptBridge(), nameof(NavigateToManageProfileJavaScriptBridge));
            WebView.NotNull().AddJavascriptInterface(new SaveStringAsCsvFileJavaScriptBridge(), nameof(SaveStringAsCsvFileJavaScriptBridge));
            WebView.NotNull().AddJavascriptInterface(new NavigateToCopyStrategyDetailsJavaScriptBridge(), nameof(NavigateToCopyStrategyDetailsJavaScriptBridge));
        }

        protected override void OnLayoutResume()
        {
            base.OnLayoutResume();
            // AdjustResize applies while the layout is resumed; OnPause switches the window back
            // to AdjustPan.
            Activity?.Window?.SetSoftInputMode(SoftInput.AdjustResize);
        }

        public override void OnPause()
        {
            Activity?.Window?.SetSoftInputMode(SoftInput.AdjustPan);
            base.OnPause();
        }

        protected override void OnLayoutDestroy()
        {
            // The null checks cover a destroy call when OnLayoutCreated has not run.
            if (_commonWebViewClient is not null)
            {
                _commonWebViewClient.VisitedHistoryUpdated -= OnPageChanged;
                _commonWebViewClient.ReceivedHttpError -= OnReceivedHttpError;
            }

            if (_swipeGestureListener is not null)
            {
                _swipeGestureListener.Swiped -= SetIsSwipeLocked;
            }

            base.OnLayoutDestroy();
        }

        /// <summary>
        /// Only a left or right swipe unlocks; any other direction locks. For example, Up sets true
        /// and Left sets false.
        /// </summary>
        protected virtual void SetIsSwipeLocked(SwipeDirection direction)
        {
            IsHorizontalSwipeLocked = direction != SwipeDirection.Left
                                      && direction != SwipeDirection.Right;
        }

        private void OnPageChanged(string url)
        {
            _logger.Info($"URL changed to {url}");
            // Comparing first avoids raising CurrentWebViewUrlChanged when the same address is
            // reported again.
            if (CurrentWebViewUrl != url)
            {
                CurrentWebViewUrl = url;
            }
        }

        public int DoNotMoveRegionPlease => 0;
    }
}
