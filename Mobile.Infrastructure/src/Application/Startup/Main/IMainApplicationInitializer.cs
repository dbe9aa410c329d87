namespace Mobile.Infrastructure.Application.Startup.Main
{
    /// <summary>
    /// Starts the main container's services in order, initializes the resolver and triggers the first navigation.
    /// </summary>
    public interface IMainApplicationInitializer
    {
        void Initialize();
    }
}
