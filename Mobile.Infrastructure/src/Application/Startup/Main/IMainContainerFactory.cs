using Core.Container;

namespace Mobile.Infrastructure.Application.Startup.Main
{
    /// <summary>
    /// Builds the main container: the app's services and view models, over the root container.
    /// </summary>
    public interface IMainContainerFactory
    {
        IContainer Create();
    }
}
