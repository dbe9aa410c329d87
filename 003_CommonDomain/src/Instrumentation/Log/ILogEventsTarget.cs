namespace Common.Domain.Instrumentation.Log
{
    /// <summary>
    /// A place log lines are written to (console, crash reports…).
    /// </summary>
    public interface ILogEventsTarget
    {
        void OnLogEvent(RenderedLogEvent newLogEvent);
    }
}
