namespace Mobile.Droid.Infrastructure.Services
{
    /// <summary>
    /// Frees memory when the system reports it low (started at the idle state).
    /// </summary>
    public interface IDroidMemoryCleanupUIThreadService
    {
    }

    public class DroidMemoryCleanupUIThreadService : IDroidMemoryCleanupUIThreadService
    {
    }
}
