using System.Net.Http;

namespace Mobile.Infrastructure.Network
{
    /// <summary>
    /// Makes the HTTP clients the app talks to its servers with (the platform's network stack).
    /// </summary>
    public interface IHttpClientFactory
    {
        HttpClient Create();
    }
}
