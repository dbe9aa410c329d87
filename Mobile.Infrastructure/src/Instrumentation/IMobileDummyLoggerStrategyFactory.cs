using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.Infrastructure.Instrumentation
{
    /// <summary>
    /// Makes the logger strategy used before the log service is up (plain console loggers).
    /// </summary>
    public interface IMobileDummyLoggerStrategyFactory
    {
        ILoggerCreationStrategy Create();
    }
}
