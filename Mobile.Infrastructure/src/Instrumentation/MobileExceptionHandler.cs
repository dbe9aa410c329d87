using System;
using Common.Domain.Application.Configuration;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.Infrastructure.Instrumentation
{
    /// <summary>
    /// Handles each unhandled exception once: an ignorable one is only logged; any other is logged
    /// under a new id, reported to the platform's crash systems, and then the platform finishes
    /// (<see cref="OnHandleFinished"/>).
    /// </summary>
    public abstract class MobileExceptionHandler : IMobileExceptionHandler
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(MobileExceptionHandler));
        private readonly ICurrentDomainUnhandledExceptionService _currentDomainUnhandledExceptionService;

        protected MobileExceptionHandler(ICurrentDomainUnhandledExceptionService currentDomainUnhandledExceptionService, IBuildConfiguration buildConfiguration)
        {
            _currentDomainUnhandledExceptionService = currentDomainUnhandledExceptionService;
            BuildConfiguration = buildConfiguration;
        }

        protected IBuildConfiguration BuildConfiguration { get; }

        public virtual void Initialize()
        {
            _currentDomainUnhandledExceptionService.UnhandledException += Handle;
        }

        public void Handle(Exception exception)
        {
            if (IsExceptionIgnorable(exception))
            {
                _logger.Warn(exception, "Ignorable unhandled exception");
                return;
            }

            var exceptionId = Guid.NewGuid().ToString("N");
            _logger.Error(exception, $"Unhandled exception {exceptionId}");
            ExtraLogIfExceptionIsPlatformSpecific(exception);
            ReportExceptionToOtherCrashSystems(exceptionId, exception);
            OnHandleFinished();
        }

        protected virtual bool IsExceptionIgnorable(Exception exception)
        {
            return false;
        }

        protected virtual void ExtraLogIfExceptionIsPlatformSpecific(Exception exception)
        {
        }

        /// <summary>
        /// The log above is the app's own report; platforms add their crash systems here.
        /// </summary>
        protected virtual void ReportExceptionToOtherCrashSystems(string exceptionId, Exception exception)
        {
        }

        protected virtual void OnHandleFinished()
        {
        }
    }
}
