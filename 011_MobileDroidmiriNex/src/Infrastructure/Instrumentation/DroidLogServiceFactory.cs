/*
 * Builds the log service with the console minimum log level and registers the Android default
 * targets: the Crashlytics target always, and the console target only in builds that show test
 * tools.
 */
using Core.Container;
using Core.Framework.Extension.Application.Configuration;
using Core.Framework.Extension.Application.Instrumentation;
using Core.Framework.Extension.Tasks;
using Common.Domain.Application;
using Common.Domain.Application.Configuration;
using Mobile.Infrastructure.Instrumentation;
using Mobile.Infrastructure.Instrumentation.Log;

namespace Mobile.Droid.miriNex.Infrastructure.Instrumentation;

public class DroidLogServiceFactory : LogServiceFactory
{
    private readonly IBuildConfiguration _buildConfiguration;
    /// <summary>
    /// Each time default targets are added, this factory creates a new console target.
    /// </summary>
    private readonly IFactory<IConsoleLogEventsTarget> _consoleLogEventsTargetFactory;

    public DroidLogServiceFactory(IInstrumentationConfigurationService instrumentationConfigurationService,
        ITaskSchedulersProvider taskSchedulerProvider,
        ITaskFactory taskFactory,
        IFactory<IConsoleLogEventsTarget> consoleLogEventsTargetFactory,
        IBuildConfiguration buildConfiguration)
        : base(instrumentationConfigurationService, taskSchedulerProvider, taskFactory, ConsoleLogTargetSettings.MinLogLevel)
    {
        _consoleLogEventsTargetFactory = consoleLogEventsTargetFactory;
        _buildConfiguration = buildConfiguration;
    }

    protected override void AddDefaultTargets(LogService logService)
    {
        // Whether Crashlytics failures are rethrown comes from the instrumentation configuration's
        // ShowTestTools. The console target below depends on the build configuration's flag
        // instead, so the two settings can differ.
        logService.AddTarget(new DroidCrashlyticsLogTarget(InstrumentationConfigurationService.ShowTestTools));

        if (_buildConfiguration.ShowTestTools)
            logService.AddTarget(_consoleLogEventsTargetFactory.Create());
    }
}
