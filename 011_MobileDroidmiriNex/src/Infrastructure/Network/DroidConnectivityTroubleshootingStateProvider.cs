/*
 * Builds a troubleshooting state named Connectivity from the provider's current connectivity
 * snapshot, copying across its networks and its callback log records.
 */
using System.Collections.Generic;
using Common.Domain.Application;

namespace Mobile.Droid.miriNex.Infrastructure.Network
{
	/// <summary>
	/// The device's networks and the latest network callbacks, for a troubleshooting report.
	/// </summary>
	public class DroidConnectivityTroubleshootingStateProvider : ITroubleshootingServiceStateProvider
	{
		private readonly IDroidConnectivityInfoProvider _connectivityInfoProvider;

		public DroidConnectivityTroubleshootingStateProvider(IDroidConnectivityInfoProvider connectivityInfoProvider)
		{
			_connectivityInfoProvider = connectivityInfoProvider;
		}

		public IServiceState GetState()
		{
			// When no info is available, both lists stay null rather than empty, and a state is
			// still returned.
			var info = _connectivityInfoProvider.TryGetConnectivityInfo();
			return new ConnectivityTroubleshootingState
			{
				Networks = info?.Networks,
				CallbackLogRecords = info?.CallbackLogRecords,
			};
		}

		public class ConnectivityTroubleshootingState : IServiceState
		{
			/// <summary>
			/// The fixed name under which this state appears in the report.
			/// </summary>
			public string Name => "Connectivity";

			public IReadOnlyList<DroidNetworkInfo> Networks { get; set; }

			public IReadOnlyList<DroidConnectivityCallbackLogRecord> CallbackLogRecords { get; set; }
		}
	}
}
