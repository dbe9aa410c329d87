// Stand-in for Mono.Android's Xamarin.Android.Net.AndroidClientHandler, the HTTP handler over Android's network stack.
// This host has no Android stack: the handler is the runtime's own, which does the same work.
using System.Net.Http;

namespace Xamarin.Android.Net
{
	public class AndroidClientHandler : HttpClientHandler
	{
	}
}
