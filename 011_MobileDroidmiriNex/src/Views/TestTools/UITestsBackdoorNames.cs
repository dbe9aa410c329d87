/*
 * Names of backdoor commands for UI tests: collecting garbage, writing to logcat, showing network
 * and memory statistics, and unloading full-screen chart sources immediately.
 */
namespace Mobile.Droid.miriNex.Views.TestTools
{
	public static class UITestsBackdoorNames
	{
		public const string CollectGarbage = "CollectGarbage";
		public const string WriteToLogcat = "WriteToLogcat";
		public const string ShowNetworkStats = "ShowNetworkStats";
		public const string ShowMemoryStats = "ShowMemoryStats";
		public const string UnloadFullScreenChartSourcesImmediately = "UnloadFullScreenChartSourcesImmediately";
	}
}
