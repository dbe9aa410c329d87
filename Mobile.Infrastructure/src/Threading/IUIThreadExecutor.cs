namespace Mobile.Infrastructure.Threading
{
    /// <summary>
    /// Runs actions on the platform's UI thread.
    /// </summary>
    public interface IUIThreadExecutor : IThreadExecutor
    {
    }
}
