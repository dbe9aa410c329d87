namespace Mobile.Droid.Infrastructure.Services
{
    /// <summary>
    /// The application object, as the source of the system's memory notifications (raised on the UI thread).
    /// </summary>
    public interface IDroidMemoryUIThreadEventsSource
    {
    }
}
