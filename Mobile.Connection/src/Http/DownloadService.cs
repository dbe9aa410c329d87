/*
 * Fetches a url's body as bytes with a client from the injected factory. HTTP errors,
 * cancellation, malformed urls and invalid operations are logged as warnings and returned as null
 * instead of being thrown.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Mobile.Infrastructure.Network;

namespace Mobile.Connection.Http
{
    public interface IDownloadService
    {
        /// <summary>
        /// The body of a GET of the url; null when it fails or is cancelled.
        /// </summary>
        Task<byte[]> DownloadAsByteArrayAsync(string url, IPublicCancellationToken cancellationToken);
    }

    [Export(typeof(IDownloadService))]
    public class DownloadService : IDownloadService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DownloadService));
        private readonly IHttpClientFactory _httpClientFactory;

        public DownloadService(IHttpClientFactory httpClientFactory)
        {
            _httpClientFactory = httpClientFactory;
        }

        public async Task<byte[]> DownloadAsByteArrayAsync(string url, IPublicCancellationToken cancellationToken)
        {
            try
            {
                // A new client is created for every call and disposed when the method leaves this
                // block.
                using var client = _httpClientFactory.Create();
                using var response = await client.GetAsync(url, cancellationToken.SystemThreadingToken);
                // A non-success status throws HttpRequestException, which the filter below turns
                // into a logged null result.
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadAsByteArrayAsync(cancellationToken.SystemThreadingToken);
            }
            catch (Exception exception) when (exception is HttpRequestException || exception is OperationCanceledException || exception is UriFormatException || exception is InvalidOperationException)
            {
                _logger.Warn(exception, $"Could not download {url}");
                return null;
            }
        }
    }
}
