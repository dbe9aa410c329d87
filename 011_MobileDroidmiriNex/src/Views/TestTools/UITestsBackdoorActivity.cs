/*
 * Gives instrumentation code Java-callable entry points on the running activity. They trigger
 * garbage collection, log memory use, log running processes with their network byte counts, and
 * switch on immediate unloading of full-screen chart sources. Services are resolved from
 * Resolver.Instance on first use and cached in per-instance fields. The ActivityManager is cached
 * in a static field shared by all instances. The entry points return nothing, and any output they
 * produce goes to the class logger.
 */
using Android.App;
using Android.Net;
using AndroidX.AppCompat.App;
using Java.Interop;
using Core.Binding.Core;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using JetBrains.Annotations;
using Android.Content;
using static Android.App.ActivityManager;
using Common.Domain.ChartSource;
using Mobile.ViewModels.Apps.Menu.Items.Commands.TestTools;
using System;

namespace Mobile.Droid.miriNex.Views.TestTools
{
	public class UITestsBackdoorActivity : AppCompatActivity
	{
		#region fields

		/// <summary>
		/// The handle constructor lets the runtime wrap an activity instance that already exists on
		/// the Java side.
		/// </summary>
		protected UITestsBackdoorActivity(System.IntPtr ptr, Android.Runtime.JniHandleOwnership ownership) : base(ptr,ownership)
		{

		}

		protected UITestsBackdoorActivity()
	    {
	    }	
		
		private ICollectGarbageCommand? _collectGarbageTestToolService;
	    private IMemoryStatusService? _memoryStatusService;
	    private IChartSourceImmediateUnloadProvider? _chartSourceImmediateUnloadProvider;
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(UITestsBackdoorActivity));
		private static ActivityManager? _activityManager;

		#endregion

		#region services

		/// <summary>
		/// ??= resolves once and then reuses the instance, but a null from Resolve would be
		/// resolved again on the next read.
		/// </summary>
		private ICollectGarbageCommand CollectGarbageTestToolService => _collectGarbageTestToolService ??= Resolver.Instance.Resolve<ICollectGarbageCommand>();

		private IMemoryStatusService MemoryStatusService => _memoryStatusService ??= Resolver.Instance.Resolve<IMemoryStatusService>();

		private IChartSourceImmediateUnloadProvider ChartSourceImmediateUnloadProvider => _chartSourceImmediateUnloadProvider ??= Resolver.Instance.Resolve<IChartSourceImmediateUnloadProvider>();
		#endregion
		
		/// <summary>
		/// This is null when the system service is not an ActivityManager, and ShowNetworkStats
		/// then returns without logging anything.
		/// </summary>
		private static ActivityManager? ActivityManager => _activityManager ??= Application.Context.GetSystemService(ActivityService) as ActivityManager;

		#region methods

		/// <summary>
		/// Export publishes each method under the quoted Java name, which is the name callers must
		/// use. It can differ from the C# name, as with UnloadFullScreenChartSourcesImmediately.
		/// </summary>
		[Export("CollectGarbage")]
	    [UsedImplicitly]
	    public void CollectGarbage()
	    {
		    CollectGarbageTestToolService.Execute();
	    }

		[Export("ShowNetworkStats")]
		[UsedImplicitly]
		public void ShowNetworkStats()
		{
			var am = ActivityManager;

			if (am == null)
				return;

			var processesInfo = am.RunningAppProcesses;
			
			if (processesInfo is not null)
			{
				foreach(var processInfo in processesInfo)
				{
					_logger.Info($"Process: {processInfo.ProcessName}  PID: {processInfo.Pid}  UID: {processInfo.Uid}  Importance: {processInfo.Importance}  Lru: {processInfo.Lru}");
				}
			}
			if (am.RunningAppProcesses is null)
				return;
			// The process list is read again here. TrafficStats counts per UID since device boot,
			// so processes sharing a UID log identical numbers.
			foreach (var processInfo in am.RunningAppProcesses)
			{
				var id = processInfo.Uid;
				var download = TrafficStats.GetUidRxBytes(id);
				var upload = TrafficStats.GetUidTxBytes(id);
				_logger.Info($"{"Bytes Sent: "} {upload}");
				_logger.Info($"{"Bytes Received: "} {download}");
			}
		}

	    [Export("ShowMemoryStats")]
	    [UsedImplicitly]
	    public void ShowMemoryStats()
	    {
		    _logger.Info($"{"Total MB used: "} {MemoryStatusService.GetTotalUsedMemoryInMegabytes()}");
	    }

		[Export("UnloadFullScreenChartSourcesImmediately")]
		[UsedImplicitly]
		public void CleanFullScreenChartChartSource()
		{
			ChartSourceImmediateUnloadProvider.UnloadImmediate = true;
		}

		[Export("WriteToLogcat")]
	    [UsedImplicitly]
	    public void WriteToLogcat(string message) { }
		#endregion
	}
}
