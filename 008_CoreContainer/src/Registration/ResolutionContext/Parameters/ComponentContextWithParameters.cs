namespace Core.Container.Registration.ResolutionContext.Parameters;

/// <summary>
/// Hands the parameters to the factory of the component being created; everything it resolves
/// goes to the wrapped context without them.
/// </summary>
public class ComponentContextWithParameters : IComponentContext
{
    private readonly IComponentContext _componentContext;

    public ComponentContextWithParameters(IComponentContext componentContext, IParametersProvider parametersProvider)
    {
        _componentContext = componentContext;
        ParametersProvider = parametersProvider;
    }

    public IParametersProvider ParametersProvider { get; }

    public object Resolve(Type serviceType) => _componentContext.Resolve(serviceType);

    public object Resolve(Type serviceType, IParametersProvider parametersProvider) =>
        _componentContext.Resolve(serviceType, parametersProvider);

    public object[] ResolveAll(Type serviceType) => _componentContext.ResolveAll(serviceType);

    public bool HasService(Type serviceType) => _componentContext.HasService(serviceType);
}
