using Android.Content;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.Droid.miriNex.Infrastructure.Network
{
	/// <summary>
	/// The device's connectivity.
	/// </summary>
	public interface IConnectivity
	{
	}

	/// <summary>
	/// The device's connectivity, told by the system's connectivity broadcasts (logged).
	/// </summary>
	public class Connectivity : IConnectivity, IConnectivityBroadcastHandler
	{
		private static readonly ILogger Logger = LoggerFactory.GetClassLogger(nameof(Connectivity));

		public void Handle(Intent intent) => Logger.Info("Connectivity broadcast: " + intent?.Action);
	}
}
