using Common.Domain.Instrumentation.Log;

namespace Mobile.Infrastructure.Instrumentation.Log
{
    /// <summary>
    /// The platform's console (developer log) as a log target.
    /// </summary>
    public interface IConsoleLogEventsTarget : ILogEventsTarget
    {
    }
}
