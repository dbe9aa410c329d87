using Core.Container.Creation;
using Core.Container.Registration.ResolutionContext;

namespace Core.Container.Registration.ServiceSource.Dynamic.OpenGenerics.Lazy;

/// <summary>
/// Produces a Lazy that resolves T from the captured context on first use.
/// </summary>
public class LazyServiceFactory<T> : IDependencyFactory
{
    public object Create(IComponentContext resolutionContext) => new Lazy<T>(() => resolutionContext.Resolve<T>());
}
