/*
 * Gives the mobile layer a logger creation strategy that builds a new DroidConsoleLogger for each
 * requested name.
 */
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Infrastructure.Instrumentation;

namespace Mobile.Droid.miriNex.Logs
{
    public class DroidDummyLoggerCreationStrategy : ILoggerCreationStrategy
    {
        public ILogger GetLoggerWithName(string name)
        {
            return new DroidConsoleLogger(name);
        }
    }

    public class DroidDummyLoggerStrategyFactory : IMobileDummyLoggerStrategyFactory
    {
        public ILoggerCreationStrategy Create()
        {
            return new DroidDummyLoggerCreationStrategy();
        }
    }
}
