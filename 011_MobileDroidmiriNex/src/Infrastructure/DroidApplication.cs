using Android.App;
using Android.Content.Res;
using Core.Container;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Mobile.Droid.Infrastructure.Services;
using Mobile.Droid.miriNex.Infrastructure.App.Startup.Root;
using Mobile.Droid.miriNex.Infrastructure.Persistence;
using Mobile.Infrastructure.Application.Startup.Root;
using Mobile.Infrastructure.Instrumentation;
using Mobile.ViewModels.Services.DeviceOrientation;

namespace Mobile.Droid.miriNex.Infrastructure
{
	/// <summary>
	/// The app's Android application object, created by Android before any activity. Its OnCreate
	/// builds the root container and starts the root bootstrapper, which starts the rest of the
	/// app. The application object itself serves as the root container's view of Android
	/// (activity callbacks, shared preferences, orientation, memory events).
	/// </summary>
	[Application]
	public class DroidApplication : Application, IDroidApplication, IDeviceOrientationProvider, IDroidMemoryUIThreadEventsSource, IDroidSharedPreferencesProvider
	{
		public override void OnCreate()
		{
			base.OnCreate();

			StartupPerformanceService.Instance.Start();
			var rootContainer = new DroidRootContainerFactory(this).Create();
			// Crashes from here on are reported by the app's exception handler.
			rootContainer.Resolve<IMobileExceptionHandler>().Initialize();
			rootContainer.Resolve<IRootBootstrapper>().Start();
		}

		public DeviceOrientation Orientation =>
			Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape ? DeviceOrientation.Landscape : DeviceOrientation.Portrait;
	}
}
