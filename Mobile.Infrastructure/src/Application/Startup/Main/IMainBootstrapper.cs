namespace Mobile.Infrastructure.Application.Startup.Main
{
    /// <summary>
    /// Builds the main container and initializes the app's services; started once the root services are up.
    /// </summary>
    public interface IMainBootstrapper
    {
        void Start();
    }
}
