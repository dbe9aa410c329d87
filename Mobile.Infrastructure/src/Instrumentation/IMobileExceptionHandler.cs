using System;

namespace Mobile.Infrastructure.Instrumentation
{
    /// <summary>
    /// The app's last stop for exceptions nothing caught: logs and reports them, then the platform ends the app.
    /// </summary>
    public interface IMobileExceptionHandler
    {
        /// <summary>
        /// Starts listening to the unhandled exceptions.
        /// </summary>
        void Initialize();

        void Handle(Exception exception);
    }
}
