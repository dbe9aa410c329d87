using System;

namespace Mobile.Infrastructure.Instrumentation
{
    /// <summary>
    /// Exceptions nothing caught: thrown out of a thread, or left unobserved in a faulted task.
    /// </summary>
    public interface ICurrentDomainUnhandledExceptionService
    {
        event Action<Exception> UnhandledException;
    }
}
