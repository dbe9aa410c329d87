namespace Mobile.Infrastructure.Application.Startup.Main.IdleState
{
    /// <summary>
    /// Starts the services that can wait until the main thread has finished the start's own work.
    /// </summary>
    public interface IMainApplicationIdleStateInitializer
    {
        void Start();
    }
}
