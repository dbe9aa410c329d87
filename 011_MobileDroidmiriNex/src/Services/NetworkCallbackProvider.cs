using Mobile.Droid.Infrastructure.Network;
using Mobile.Droid.miriNex.Infrastructure.Network;

namespace Mobile.Droid.miriNex.Services
{
	/// <summary>
	/// The one network callback of the app, reporting to the connectivity logger.
	/// </summary>
	public class NetworkCallbackProvider : INetworkCallbackProvider
	{
		public NetworkCallbackProvider(IDroidConnectivityInfoLogger connectivityInfoLogger)
		{
			NetworkCallback = new NetworkCallbackWrapper(connectivityInfoLogger);
		}

		public INetworkCallback NetworkCallback { get; }
	}
}
