using Core.Container.Build;
using Core.Container.Modules;

namespace Mobile.Infrastructure
{
    /// <summary>
    /// Main container registrations of the platform-neutral infrastructure. Its services so far are
    /// root services (registered by the platform's root module) or [Export] classes, so it adds none yet.
    /// </summary>
    public class AssemblyModule : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
        }
    }
}
