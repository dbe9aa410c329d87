using Core.Container.Build;

namespace Core.Container.Modules;

/// <summary>
/// A set of registrations that a part adds to the container builder.
/// </summary>
public interface IAssemblyModule
{
    void RegisterServices(IContainerBuilder builder);
}
