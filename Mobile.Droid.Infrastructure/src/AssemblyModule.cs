using Core.Container.Build;
using Core.Container.Modules;
using Mobile.Droid.Infrastructure.Warmup;

namespace Mobile.Droid.Infrastructure
{
    /// <summary>
    /// Main container registrations of the Android infrastructure (platform projects register in
    /// modules, never with [Export]).
    /// </summary>
    public class AssemblyModule : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
            builder.RegisterSingleInstanceAsSelf<WarmUpServiceManager>();
        }
    }
}
