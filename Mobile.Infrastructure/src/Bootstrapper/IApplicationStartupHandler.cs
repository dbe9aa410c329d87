namespace Mobile.Infrastructure.Bootstrapper
{
    /// <summary>
    /// Makes the first navigation of the app, once; a launch link starts the app the same way.
    /// </summary>
    public interface IApplicationStartupHandler
    {
        bool IsStarted { get; }

        void Start();

        void Start(string launchUri);
    }
}
