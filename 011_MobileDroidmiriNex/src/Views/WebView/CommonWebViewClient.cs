/*
 * A WebView client that treats the first page it loads as a root URL, routes some link clicks out
 * of the WebView, and logs most WebView callbacks. Page starts and history updates both pass
 * through HandleUrlChange, which fixes the root URL on its first call and recomputes IsOnRootPage
 * each time. Link clicks go through ShouldOverrideUrlLoading, which tries deep links, then the
 * external browser, then mailto links. Listeners learn of history updates, finished pages and HTTP
 * errors through three events. Services come from the shared Resolver on first use, not at
 * construction.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Net.Http;
using Android.OS;
using Android.Runtime;
using Android.Webkit;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Common.Domain.Services.Email;
using Common.Domain.Services.Links;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Webview;
using Mobile.Infrastructure.Services;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Browser;
using System;
using System.Net;
using System.Threading;
using Common.Domain.Application.Configuration;

namespace Mobile.Droid.miriNex.Views.WebView
{
    public class CommonWebViewClient : NavigatableWebViewClient
    {
        /// <summary>
        /// These two values are passed to LoadData when the no-connection message is shown as plain
        /// text.
        /// </summary>
        private const string PlainTextMediaType = "text/plain";
        private const string Utf8Encoding = "utf8";
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(CommonWebViewClient));

        /// <summary>
        /// The Lazy wrappers defer resolving these services until a link actually needs them.
        /// </summary>
        private readonly Lazy<IBrowserService> _browserServiceLazy;
        /// <summary>
        /// When true, every URL that is not a deep link is sent to the external browser instead of
        /// loading here.
        /// </summary>
        private readonly bool _isOpenUrlInExternalBrowser;
        private readonly Lazy<ISendEmailService> _sendEmailServiceLazy;

        private IMainThreadDispatcher _mainThreadDispatcher;
        /// <summary>
        /// Set once, from the first decoded URL seen by HandleUrlChange, and never reset; deep-link
        /// handling reloads this URL.
        /// </summary>
        private string _rootUrl;
        private ISendFirebaseEventOnUrlChangedMainThreadService _sendFirebaseEventOnUrlChangedMainThreadService;

        public CommonWebViewClient() : this(false)
        {
        }

        public CommonWebViewClient(bool isOpenUrlInExternalBrowser)
        {
            _isOpenUrlInExternalBrowser = isOpenUrlInExternalBrowser;

            _browserServiceLazy = new Lazy<IBrowserService>(() => Resolver.Instance.Resolve<IBrowserService>());
            _sendEmailServiceLazy = new Lazy<ISendEmailService>(() => Resolver.Instance.Resolve<ISendEmailService>());
        }

        public event Action<string> VisitedHistoryUpdated;
        public event Action PageFinished;
        public event Action<string, int> ReceivedHttpError;

        /// <summary>
        /// True when the latest started or history-updated URL matches the root URL by host, path
        /// and query.
        /// </summary>
        public bool IsOnRootPage { get; private set; }

        /// <summary>
        /// Resolved on first access and then kept for later calls.
        /// </summary>
        private IMainThreadDispatcher MainThreadDispatcher => _mainThreadDispatcher ??
                                                              (_mainThreadDispatcher =
                                                                  Resolver.Instance.Resolve<IMainThreadDispatcher>());

        public override void OnPageStarted(
            Android.Webkit.WebView view,
            string url,
            Bitmap favicon)
        {
            // The root state is updated before the base call. The analytics event is then queued
            // for the main thread at top priority with no cancellation, and its service is
            // resolved inside the queued action the first time that action runs.
            HandleUrlChange(view, url);
            base.OnPageStarted(view, url, favicon);
            MainThreadDispatcher.ExecuteAsync(
                () =>
                {
                    _sendFirebaseEventOnUrlChangedMainThreadService ??=
                        Resolver.Instance.Resolve<ISendFirebaseEventOnUrlChangedMainThreadService>();
                    _sendFirebaseEventOnUrlChangedMainThreadService.SendIfNeeded(url);
                },
                DispatcherPriority.TopPriority,
                CancellationToken.None);
        }

        public override void DoUpdateVisitedHistory(
            Android.Webkit.WebView view,
            string url,
            bool isReload)
        {
            // HandleUrlChange runs after the base call, so listeners receive the URL only once
            // IsOnRootPage has been updated for it.
            base.DoUpdateVisitedHistory(view, url, isReload);
            HandleUrlChange(view, url);
            VisitedHistoryUpdated.Raise(url);
        }

        public override void
            OnLoadResource(
#pragma warning disable 618
                Android.Webkit.WebView view,
#pragma warning restore 618
                string url)
        {
            base.OnLoadResource(view, url);

            // The URL itself is written only at trace level; the info entry records just that a
            // resource loaded.
            _logger.Info($"{nameof(OnLoadResource)}. Use trace logging lever if you want to find url");
            _logger.Trace("GET: {0}", url);
        }

        [Obsolete("deprecated")]
        public override void OnReceivedError(
            Android.Webkit.WebView view,
            [GeneratedEnum] ClientError errorCode,
            string description,
            string failingUrl)
        {
            // Only host-lookup failures are handled. History is cleared and the localized
            // no-connection text replaces the page, so back navigation cannot return to the failed
            // URL. Other error codes are ignored here, and the base method is not called.
            if (errorCode == ClientError.HostLookup)
            {
                view.ClearHistory();
                view.LoadData(MobileStrings.NoInternetConnection, PlainTextMediaType, Utf8Encoding);
            }
        }

        [Obsolete("deprecated")]
        public override bool ShouldOverrideUrlLoading(
            Android.Webkit.WebView view,
            string url)
        {
            // Both overloads feed the same private method; the newer overload passes null if the
            // request or its Url is null.
            return ShouldOverrideUrlLoading(url, view);
        }

        public override bool ShouldOverrideUrlLoading(
            Android.Webkit.WebView view,
            IWebResourceRequest request)
        {
            return ShouldOverrideUrlLoading(request?.Url?.ToString(), view);
        }

        /// <summary>
        /// Returning true stops the WebView from loading the URL itself. Order matters: in
        /// external-browser mode, every URL that is not a deep link is handed off in the second
        /// step, so mailto links are reached only when that mode is off.
        /// </summary>
        private bool ShouldOverrideUrlLoading(string url, Android.Webkit.WebView view)
        {
            if (TryHandleAsDeepLink(url, view))
            {
                return true;
            }

            if (TryHandleByExternalBrowser(url))
            {
                return true;
            }

            if (TryHandleAsEmailLink(url))
            {
                return true;
            }

            return false;
        }

        private bool TryHandleAsEmailLink(string url)
        {
            const string mailToPrefix = "mailto:";
            if (!url.StartsWith(mailToPrefix))
            {
                return false;
            }

            // For a 20-character URL, the 7-character prefix is skipped and the last 13 characters
            // become the recipient. Anything after the address, such as a query, stays in that
            // string. Subject and body are empty, and the returned task is not awaited.
            var skipStartCharactersCount = mailToPrefix.Length;
            var mailTo = url.Substring(skipStartCharactersCount,
                url.Length - skipStartCharactersCount);

            _sendEmailServiceLazy.Value
                .SendEmailAsync(mailTo, String.Empty, String.Empty, PublicCancellationToken.None);

            return true;
        }

        private bool TryHandleAsDeepLink(
            string url, Android.Webkit.WebView view)
        {
            if (!IsDeepLink(url))
            {
                return false;
            }

            // After the link is handed to another activity, the root URL is loaded so the WebView
            // returns to its starting page.
            StartActivity(url);
            view.LoadUrl(_rootUrl);

            return true;
        }

        private static void StartActivity(string url)
        {
            _logger.Info($"Start with deeplink: {url}");

            // NewTask is needed because the activity is started from the application context, not
            // from an activity.
            var intent = new Intent(Intent.ActionView)
                .AddFlags(ActivityFlags.NewTask)
                .SetData(Android.Net.Uri.Parse(url));

            Application.Context.StartActivity(intent);
        }

        /// <summary>
        /// This is a prefix match against https plus the configured deeplink host, or against the
        /// configured custom scheme.
        /// </summary>
        private static bool IsDeepLink(string url) =>
               url.StartsWith($"https://{((IBuildConfiguration)DroidBuildConfiguration.Instance).DeeplinkHost}") ||
               url.StartsWith(((IBuildConfiguration)DroidBuildConfiguration.Instance).CustomLinkScheme);

        private bool TryHandleByExternalBrowser(string url)
        {
            if (!_isOpenUrlInExternalBrowser)
            {
                return false;
            }

            _browserServiceLazy.Value.OpenExternalBrowser(url);
            return true;
        }

        private void HandleUrlChange(Android.Webkit.WebView view, string url)
        {
            // Decoding first means percent-encoded and plain forms of a URL compare alike. On the
            // root page, history is cleared only when the view reports it cannot go back.
            var decodedUrl = WebUtility.UrlDecode(url);
            _rootUrl ??= decodedUrl;
            IsOnRootPage = IsEqualUrls(_rootUrl, decodedUrl);
            if (IsOnRootPage && !view.CanGoBack())
            {
                view.ClearHistory();
            }
        }

        private static bool IsEqualUrls(string url1, string url2)
        {
            // Scheme, port, user info and fragment are not compared, and case is ignored. So an
            // http URL and an https URL with the same host, path and query count as equal. new Uri
            // throws if either string is not an absolute URI.
            return Uri.Compare(new Uri(url1), new Uri(url2), UriComponents.Host | UriComponents.PathAndQuery,
                UriFormat.SafeUnescaped, StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// This override and the ones below log and then defer to the base behaviour;
        /// OnPageFinished and OnReceivedHttpError also raise their events after the base call.
        /// </summary>
        public override void OnFormResubmission(Android.Webkit.WebView view, Message dontResend, Message resend)
        {
            _logger.Info($"{nameof(OnFormResubmission)}");
            base.OnFormResubmission(view, dontResend, resend);
        }

        public override void OnPageCommitVisible(Android.Webkit.WebView view, string url)
        {
            _logger.Info($"{nameof(OnPageCommitVisible)} {url}");
            base.OnPageCommitVisible(view, url);
        }

        public override void OnPageFinished(Android.Webkit.WebView view, string url)
        {
            _logger.Info($"{nameof(OnPageFinished)} {url}");
            base.OnPageFinished(view, url);
            PageFinished.Raise();
        }

        public override void OnReceivedClientCertRequest(Android.Webkit.WebView view, ClientCertRequest request)
        {
            _logger.Info($"{nameof(OnReceivedClientCertRequest)} {request?.Host.ToStringOrNullValue()}:{request?.Port.ToStringOrNullValue()}");
            base.OnReceivedClientCertRequest(view, request);
        }

        public override void OnReceivedError(Android.Webkit.WebView view, IWebResourceRequest request, WebResourceError error)
        {
            _logger.Warn($"{nameof(OnReceivedError)}. request: [{request.FormatForLog()}], error: [{error.FormatForLog()}]");
            base.OnReceivedError(view, request, error);
        }

        public override void OnReceivedHttpAuthRequest(Android.Webkit.WebView view, HttpAuthHandler handler, string host, string realm)
        {
            _logger.Info($"{nameof(OnReceivedHttpAuthRequest)} host: {host}, realm: {realm}");
            base.OnReceivedHttpAuthRequest(view, handler, host, realm);
        }

        public override void OnReceivedHttpError(Android.Webkit.WebView view, IWebResourceRequest request, WebResourceResponse errorResponse)
        {
            _logger.Warn($"{nameof(OnReceivedHttpError)} request: {request.FormatForLog()}, response: {errorResponse.FormatForLog()}");
            base.OnReceivedHttpError(view, request, errorResponse);
            // Listeners receive the request URL, which may be null, and the response status code.
            ReceivedHttpError?.Raise(request.Url?.ToString(), errorResponse.StatusCode);
        }

        public override void OnReceivedLoginRequest(Android.Webkit.WebView view, string realm, string account, string args)
        {
            _logger.Info($"{nameof(OnReceivedLoginRequest)} realm: {realm}, account: {account}, args: {args}");
            base.OnReceivedLoginRequest(view, realm, account, args);
        }

        public override void OnReceivedSslError(Android.Webkit.WebView view, SslErrorHandler handler, SslError error)
        {
            _logger.Warn($"{nameof(OnReceivedSslError)}: {error.PrimaryError}. URL: {error.Url}");
            base.OnReceivedSslError(view, handler, error);
        }

        public override bool OnRenderProcessGone(Android.Webkit.WebView view, RenderProcessGoneDetail detail)
        {
            _logger.Info($"{nameof(OnRenderProcessGone)}");
            return base.OnRenderProcessGone(view, detail);
        }

        public override void OnSafeBrowsingHit(Android.Webkit.WebView view, IWebResourceRequest request, SafeBrowsingThreat threatType, SafeBrowsingResponse callback)
        {
            _logger.Info($"{nameof(OnSafeBrowsingHit)} request: {request.FormatForLog()}, {threatType}");
            base.OnSafeBrowsingHit(view, request, threatType, callback);
        }

        [Obsolete("deprecated")]
        public override void OnTooManyRedirects(Android.Webkit.WebView view, Message cancelMsg, Message continueMsg)
        {
            _logger.Info($"{nameof(OnTooManyRedirects)}");
            base.OnTooManyRedirects(view, cancelMsg, continueMsg);
        }
    }
}
