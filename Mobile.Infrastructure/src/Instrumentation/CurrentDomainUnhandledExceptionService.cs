using System;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Instrumentation
{
    /// <summary>
    /// Passes on the app domain's unhandled exceptions and the task scheduler's unobserved ones
    /// (those are marked observed, so they do not end the process a second time).
    /// </summary>
    public class CurrentDomainUnhandledExceptionService : ICurrentDomainUnhandledExceptionService, IDisposable
    {
        public CurrentDomainUnhandledExceptionService()
        {
            AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
            TaskScheduler.UnobservedTaskException += OnUnobservedTaskException;
        }

        public event Action<Exception> UnhandledException;

        private void OnUnhandledException(object sender, UnhandledExceptionEventArgs args)
        {
            if (args.ExceptionObject is Exception exception)
            {
                UnhandledException?.Invoke(exception);
            }
        }

        private void OnUnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs args)
        {
            args.SetObserved();
            UnhandledException?.Invoke(args.Exception);
        }

        public void Dispose()
        {
            AppDomain.CurrentDomain.UnhandledException -= OnUnhandledException;
            TaskScheduler.UnobservedTaskException -= OnUnobservedTaskException;
        }
    }
}
