namespace Core.Container.Creation;

/// <summary>
/// Creates instances through a registered delegate.
/// </summary>
public class DelegateDependencyFactory : IDependencyFactory
{
    private readonly Func<IComponentContext, object> _factory;

    public DelegateDependencyFactory(Func<IComponentContext, object> factory) => _factory = factory;

    public object Create(IComponentContext componentContext) => _factory(componentContext);
}
