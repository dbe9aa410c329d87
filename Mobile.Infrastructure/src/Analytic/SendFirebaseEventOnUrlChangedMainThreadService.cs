using System;
using Common.Domain.Services.Links;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Analytic
{
    /// <summary>
    /// Sends a web view's page to analytics as a screen, once per change of page: reloads and the
    /// repeated starts of one page (redirects, history updates) are not sent again.
    /// </summary>
    [Export(typeof(ISendFirebaseEventOnUrlChangedMainThreadService))]
    public sealed class SendFirebaseEventOnUrlChangedMainThreadService : ISendFirebaseEventOnUrlChangedMainThreadService
    {
        private readonly IGoogleAnalyticService _analyticService;
        private string _lastPage;

        public SendFirebaseEventOnUrlChangedMainThreadService(IGoogleAnalyticService analyticService)
        {
            _analyticService = analyticService;
        }

        public void SendIfNeeded(string url)
        {
            if (!Uri.TryCreate(url, UriKind.Absolute, out var uri) || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
                return;

            var page = uri.Host + uri.AbsolutePath.TrimEnd('/');
            if (string.Equals(page, _lastPage, StringComparison.OrdinalIgnoreCase))
                return;

            _lastPage = page;
            _analyticService.TrackScreen(page);
        }
    }
}
