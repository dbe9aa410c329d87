/*
 * Base for platform log service factories. Create makes a LogService filtering at the level given
 * to the constructor, and the subclass adds its targets before the service is returned. Each call
 * to Create gives a new service with its own targets.
 */
using Common.Domain.Instrumentation;
using Core.Framework.Extension.Tasks;

namespace Mobile.Infrastructure.Instrumentation.Log
{
    /// <summary>
    /// Makes a log service rendering events from the given level up; the platform adds its targets.
    /// </summary>
    public abstract class LogServiceFactory : ILogServiceFactory
    {
        private readonly LogLevelEnum _minLogLevel;

        protected LogServiceFactory(IInstrumentationConfigurationService instrumentationConfigurationService,
            ITaskSchedulersProvider taskSchedulersProvider,
            ITaskFactory taskFactory,
            LogLevelEnum minLogLevel)
        {
            InstrumentationConfigurationService = instrumentationConfigurationService;
            _minLogLevel = minLogLevel;
        }

        protected IInstrumentationConfigurationService InstrumentationConfigurationService { get; }

        public LogService Create()
        {
            var logService = new LogService(_minLogLevel);
            AddDefaultTargets(logService);
            return logService;
        }

        /// <summary>
        /// Called before Create returns, so no event reaches the service before its targets are
        /// attached; an event with no targets goes nowhere.
        /// </summary>
        protected abstract void AddDefaultTargets(LogService logService);
    }
}
