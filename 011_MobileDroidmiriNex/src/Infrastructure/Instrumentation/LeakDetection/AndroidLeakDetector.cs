/*
 * Installs a StrictMode VM policy that caps the live instances of MainActivity and five app view
 * types and reports any breach. When a cap is exceeded, StrictMode logs the violation and hands it
 * to MainActivityLeakDetectedListener through the given executor. The policy takes effect when the
 * detector is constructed and replaces whatever VM policy was set before.
 */
using Android.OS;
using Android.OS.Strictmode;
using Mobile.Droid.miriNex.Views.Apps.ChatApp;
using Mobile.Droid.miriNex.Views.Apps.CopyApp;
using Mobile.Droid.miriNex.Views.Apps.FundsManagementApp;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.TradeTabs;
using Mobile.Droid.miriNex.Views.Blotter;
using Mobile.Droid.miriNex.Views.Main;
using Java.Lang;

namespace Mobile.Droid.miriNex.Infrastructure.Instrumentation.LeakDetection
{
	public class AndroidLeakDetector
	{
		/// <summary>
		/// MainActivity may reach four live instances before a fifth counts as a violation. Each
		/// listed app view may reach twenty.
		/// </summary>
		private const int InstanceLimitForMainActivity = 4;
		private const int InstanceLimitForFragments = 20;

		public AndroidLeakDetector()
		{
			MainActivityLeakDetectedExecutor threadPoolExecutor = new MainActivityLeakDetectedExecutor();
			MainActivityLeakDetectedListener onVmViolationListener = new MainActivityLeakDetectedListener();
			StrictMode.VmPolicy policy = new StrictMode.VmPolicy.Builder()
				.SetClassInstanceLimit(Class.FromType(typeof(MainActivity)), InstanceLimitForMainActivity)
				.SetClassInstanceLimit(Class.FromType(typeof(TradeAppView)), InstanceLimitForFragments)
				.SetClassInstanceLimit(Class.FromType(typeof(CopyAppView)), InstanceLimitForFragments)
				.SetClassInstanceLimit(Class.FromType(typeof(BlotterAppView)), InstanceLimitForFragments)
				.SetClassInstanceLimit(Class.FromType(typeof(FundsManagementAppView)), InstanceLimitForFragments)
				.SetClassInstanceLimit(Class.FromType(typeof(ChatAppView)), InstanceLimitForFragments)
				.PenaltyListener(threadPoolExecutor, onVmViolationListener)
				.PenaltyLog()
				.Build();
			StrictMode.SetVmPolicy(policy);
		}
	}
}
