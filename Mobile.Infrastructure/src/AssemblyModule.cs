using Core.Container.Build;
using Core.Container.Modules;
using Mobile.Infrastructure.Tutorial;

namespace Mobile.Infrastructure
{
    /// <summary>
    /// Main container registrations of the platform-neutral infrastructure. Its services so far are
    /// root services (registered by the platform's root module) or [Export] classes, besides the tutorial's availability.
    /// </summary>
    public class AssemblyModule : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
            builder.RegisterSingleInstance<UIThreadTutorialAvailabilityValueSource, IUIThreadTutorialAvailabilityValueSource>();
        }
    }
}
