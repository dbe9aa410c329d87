using Core.Container.Attributes;
using Core.Container.Registration.ServiceSource;
using Core.Container.Storage;

namespace Core.Container.Registration.ResolutionContext;

/// <summary>
/// Where a registration looks for sources it lacks: the dynamic sources, then the fallback contexts.
/// </summary>
public interface IDynamicRegistrationSearchContext
{
    bool TryFindServiceSource(IDynamicRegistrationSearchContext searchContext, Type serviceType,
        out IServiceSource serviceSource);

    bool TryFindFallbackContext(Type serviceType, out IComponentContext fallbackContext);
}

/// <summary>
/// One resolution: the storage that holds instances and the context each instance kind is created with.
/// </summary>
public interface IResolutionContext : IDynamicRegistrationSearchContext
{
    IComponentContext GetComponentContextForScope(InstanceKind instanceKind);
    IComponentContext DefaultComponentContext { get; }
    IContextDependentInstanceStorage InstanceStorage { get; }
}
