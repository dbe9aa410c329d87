using Core.Container.Creation;
using Core.Container.Registration.ResolutionContext;

namespace Core.Container.Registration.ServiceSource.Dynamic.OpenGenerics.Lazy;

/// <summary>
/// Generic factory type for T, taking no members of its own.
/// </summary>
public class LazyServiceFactory<T> : IDependencyFactory
{

}
