using Core.Container.Build;
using Core.Container.Registration.ResolutionContext;
using Core.Container.Registration.ServiceSource;

namespace Core.Container.Registration;

/// <summary>
/// All sources registered for one service type; Resolve uses the last one, ResolveAll every one.
/// </summary>
public interface IComponentRegistration
{
    object Resolve(IResolutionContext resolutionContext);
    object[] ResolveAll(IResolutionContext resolutionContext, IComponentContext componentContext);
    bool HasAnyServiceSource(IDynamicRegistrationSearchContext dynamicRegistrationSearchContext);
    void AddServiceSource(IServiceSource serviceSource);
}

/// <summary>
/// Maps service types to registrations, creating an empty registration for a type it does not know.
/// </summary>
public interface IComponentRegistry
{
    IComponentRegistration GetOrCreateRegistration(Type serviceType);
}

/// <summary>
/// The registry of one lifetime scope: its own registrations shadow those of its parent.
/// </summary>
public interface IScopedComponentRegistry : IComponentRegistry, IDisposable
{
    IComponentRegistration OverrideComponentRegistrationForThisScope(Type serviceType);
    IScopedComponentRegistry CreateChildComponentRegistry();
    void Import(Dictionary<Type, SingleThreadComponentRegistration> registrations);
}
