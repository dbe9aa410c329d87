namespace Mobile.Infrastructure.Bootstrapper
{
    /// <summary>
    /// Makes the first navigation of the app: to the screen a launch link names, else to the start screen.
    /// </summary>
    public interface IApplicationStartupHandler
    {
        bool IsStarted { get; }

        void Start();

        void Start(string launchUri);
    }
}
