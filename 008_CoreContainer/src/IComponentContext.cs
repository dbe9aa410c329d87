using Core.Container.Registration.ResolutionContext.Parameters;

namespace Core.Container;

/// <summary>
/// Resolves services; parameters apply to the requested component only, not to its dependencies.
/// </summary>
public interface IComponentContext
{
    object Resolve(Type serviceType);
    object Resolve(Type serviceType, IParametersProvider parametersProvider);
    object[] ResolveAll(Type serviceType);
    bool HasService(Type serviceType);
}
