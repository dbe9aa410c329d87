namespace Mobile.Infrastructure.Threading
{
    /// <summary>
    /// Runs actions on the app's main (logic) thread.
    /// </summary>
    public interface IMainThreadExecutor : IThreadExecutor
    {
    }
}
