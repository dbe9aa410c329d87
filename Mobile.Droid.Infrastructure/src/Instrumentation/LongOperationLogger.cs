using Mobile.Infrastructure.Services;

namespace Mobile.Droid.Infrastructure.Instrumentation
{
    /// <summary>
    /// Logs operations that take long.
    /// </summary>
    public class LongOperationLogger : ILongOperationLogger
    {
    }
}
