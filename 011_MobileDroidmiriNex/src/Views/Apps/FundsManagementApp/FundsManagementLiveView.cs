/*
 * Shows the funds management web page inside a bindable view and sends container back presses into
 * the web view's own history. When the layout attaches to the window, it enables JavaScript and
 * DOM storage. It then subscribes to history updates from the client and to container back-press
 * events, and installs the client on the web view; detaching removes both subscriptions. After
 * each history change or back step it recomputes whether going back is possible and publishes that
 * to a shared service. The view model supplies the URL and a loading flag through bindings.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Core.Binding.BindingContext;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Droid.miriNex.Views.WebView;
using Mobile.ViewModels.Apps.FundsManagementApp;
using Mobile.ViewModels.Controls.WebView;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Droid.miriNex.Views.Apps.FundsManagementApp
{
  [Register("mirinex.FundsManagementLiveView")]
  public class FundsManagementLiveView : BindableView<FundsManagementLiveView, IFundsManagementLiveViewModel>
  {
    private readonly ICanGoBackOnWebViewService _canGoBackOnWebViewService;
    private readonly IWebViewContainerBackPressedEventSource _webViewContainerBackPressedEventSource;
    private CommonWebViewClient _webViewClient;
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(FundsManagementLiveView));

    public FundsManagementLiveView(Context context, IAttributeSet attrs)
      : base(context, attrs)
    {
      _webViewContainerBackPressedEventSource = Resolver.Instance.Resolve<IWebViewContainerBackPressedEventSource>();
      _canGoBackOnWebViewService = Resolver.Instance.Resolve<ICanGoBackOnWebViewService>();
    }

    private CommonWebViewClient WebViewClient
    {
      get
      {
        // Created once and reused, so attach and detach subscribe and unsubscribe on the same
        // client instance.
        return _webViewClient ?? (_webViewClient = new CommonWebViewClient());
      }
    }

    protected override int LayoutId => Resource.Layout.apps_FundsManagementApp_FundsManagementLiveView;

    private Android.Webkit.WebView WebView => FindViewById<Android.Webkit.WebView>(Resource.Id.fundsManagementLive_webView);

    private SmallProgressBar LoadingIndicator => FindViewById<SmallProgressBar>(Resource.Id.fundsManagementLive_loadingIndicator);

    private void OnBackPressed()
    {
      if (!IsLayoutInflated)
        return;
      // UpdateCanGoBack both refreshes the shared flag and gates the navigation, so a press with
      // no usable history does nothing here.
      if (!UpdateCanGoBack())
        return;
      _logger.Info("GoBack");
      if (WebView != null)
      {
        WebView.GoBack();
        // Recomputed after stepping back, because the previous page may be the root page or the
        // last history entry.
        UpdateCanGoBack();
      }
    }

    protected override void OnLayoutAttachedToWindow()
    {
      base.OnLayoutAttachedToWindow();
      if (WebView == null)
        return;
      WebView.Settings.JavaScriptEnabled = true;
      WebView.Settings.DomStorageEnabled = true;
      WebView.Settings.SetAppCacheEnabled(false);

      WebViewClient.VisitedHistoryUpdated += OnVisitedHistoryUpdated;
      _webViewContainerBackPressedEventSource.BackPressed += OnBackPressed;
      _logger.Info($"{GetHashCode()} subscribed to {nameof(WebViewClient)} {WebViewClient.GetHashCode()}");
      
      WebView.SetWebViewClient(WebViewClient);
    }

    private void OnVisitedHistoryUpdated(string url)
    {
      _logger.Info($"{GetHashCode()} {nameof(OnVisitedHistoryUpdated)} {url}" );
      UpdateCanGoBack();
    }

    private bool UpdateCanGoBack()
    {
      // False when the web view is missing, has no history, or the client reports the root page,
      // so back is not offered from the root page even if history exists.
      bool canGoBack = WebView != null && WebView.CanGoBack() && !WebViewClient.IsOnRootPage;
      _canGoBackOnWebViewService.CanGoBack = canGoBack;
      return canGoBack;
    }

    /// <summary>
    /// Both handlers are removed here, so a detached view no longer reacts to back presses or
    /// history updates.
    /// </summary>
    protected override void OnLayoutDetachedFromWindow()
    {
      base.OnLayoutDetachedFromWindow();
      _webViewContainerBackPressedEventSource.BackPressed -= OnBackPressed;
      WebViewClient.VisitedHistoryUpdated -= OnVisitedHistoryUpdated;
      _logger.Info($"{GetHashCode()} unsubscribed from {nameof(WebViewClient)} {WebViewClient.GetHashCode()}");
    }

    protected override void CreateBindings(BindingDescriptionSet<FundsManagementLiveView, IFundsManagementLiveViewModel> bindingSet)
    {
      base.CreateBindings(bindingSet);

      bindingSet
        .BindVisibility(LoadingIndicator, vm => vm.IsLoading);

      bindingSet.BindUrl(WebView, vm => vm.FundsManagementUrl);
    }
  }
}
