/*
 * Dependency factory that returns every registration of T from the context through ResolveAll. It
 * is meant to be closed over an element type.
 */
using Core.Container.Creation;
using Core.Container.Extensions;
using Core.Container.Registration.ResolutionContext;

namespace Core.Container.Registration.ServiceSource.Dynamic.OpenGenerics.Enumerable;

public class EnumerableServiceFactory<T> : IDependencyFactory
{
    public object Create(IComponentContext resolutionContext)
    {
        return resolutionContext.ResolveAll<T>();
    }
}
