namespace Mobile.Infrastructure.Instrumentation.Log
{
    /// <summary>
    /// Makes the app's log service with the platform's default targets.
    /// </summary>
    public interface ILogServiceFactory
    {
        LogService Create();
    }
}
