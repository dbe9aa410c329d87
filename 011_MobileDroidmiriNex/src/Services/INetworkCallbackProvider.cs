/*
 * Exposes an INetworkCallback instance.
 */
using Mobile.Droid.Infrastructure.Network;

namespace Mobile.Droid.miriNex.Services
{
	public interface INetworkCallbackProvider
	{
		INetworkCallback NetworkCallback { get; }
	}
}
