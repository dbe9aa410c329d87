using Core.Container.Registration.ResolutionContext;

namespace Core.Container.Registration.ServiceSource.Delegation;

/// <summary>
/// Resolves the service from another component context, such as a parent or fallback container.
/// </summary>
public class ComponentContextDelegatingServiceSource : IServiceSource
{
    private readonly IComponentContext _componentContext;
    private readonly Type _serviceType;

    public ComponentContextDelegatingServiceSource(IComponentContext componentContext, Type serviceType)
    {
        _componentContext = componentContext;
        _serviceType = serviceType;
    }

    public object Resolve(IResolutionContext resolutionContext) => _componentContext.Resolve(_serviceType);
}
