/*
 * Creates a new HttpClient on each call, built on Android's native client handler, with gzip and
 * deflate responses decompressed automatically.
 */
using System.Net.Http;
using Mobile.Infrastructure.Network;
using Xamarin.Android.Net;

namespace Mobile.Droid.miriNex.Services.Network
{
    public class DroidHttpClientFactory : IHttpClientFactory
    {
        public HttpClient Create()
        {
            var networkHandle = new AndroidClientHandler();
            networkHandle.AutomaticDecompression =
                System.Net.DecompressionMethods.GZip |
                System.Net.DecompressionMethods.Deflate;
            return new HttpClient(networkHandle);
        }
    }
}
