using Core.Container.Build;
using Core.Container.Modules;
using Core.Framework.Extension.Implementation.Threading;
using Core.Framework.Extension.Implementation.Threading.Timers;
using Core.Framework.Extension.Tasks;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Timers;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;
using Mobile.Droid.Infrastructure.Application;
using Mobile.Droid.Infrastructure.Services;

namespace Mobile.Droid.Infrastructure
{
    /// <summary>
    /// The root services of the Android infrastructure that the app's root module leaves out: the
    /// UI and main thread dispatchers (the main container delegates them here, so the process has
    /// one of each), the main-thread timers and task helpers, and the UI-thread foreground state.
    /// The UI dispatcher must first be resolved on the UI thread.
    /// </summary>
    public class AssemblyModuleForRootContainer : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
            builder.RegisterSingleInstance<UIThreadDispatcher, IUIThreadDispatcher>();
            builder.RegisterSingleInstance<MainThreadDispatcher, IMainThreadDispatcher>();
            builder.RegisterSingleInstance<SystemTimersFactory, ISystemTimersFactory>();
            builder.RegisterSingleInstance<TimerSessionFactory, ITimerSessionFactory>();
            builder.RegisterSingleInstance<PowerConsumingMainThreadTimerFactory, IPowerConsumingMainThreadTimerFactory>();
            builder.RegisterSingleInstance<TaskSchedulersProvider, ITaskSchedulersProvider>();
            builder.RegisterSingleInstance<TaskFactory, ITaskFactory>();
            builder.RegisterSingleInstance<ForegroundUIThreadApplicationState, IForegroundUIThreadApplicationState>();
            builder.RegisterSingleInstance<OneTimeOperationSchedulerFactory, IOneTimeOperationSchedulerFactory>();
        }
    }
}
