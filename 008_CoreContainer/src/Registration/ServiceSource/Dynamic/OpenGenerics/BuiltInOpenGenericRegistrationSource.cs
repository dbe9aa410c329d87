/*
 * Dynamic source for built-in open generics. For any closed generic service type, it closes the
 * configured factory type over the service's type arguments and wraps the result in a keyed
 * service source.
 */
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Creation;
using Core.Container.Registration.ResolutionContext;
using Core.Container.Storage;

namespace Core.Container.Registration.ServiceSource.Dynamic.OpenGenerics;

public class BuiltInOpenGenericRegistrationSource : IDynamicRegistrationSource
{
    /// <summary>
    /// An open generic IDependencyFactory type. Its arity must equal the service's number of type
    /// arguments, or MakeGenericType throws.
    /// </summary>
    private readonly Type _dependencyFactoryType;

    private readonly InstanceKey _instanceKey;

    public BuiltInOpenGenericRegistrationSource(Type serviceType, Type dependencyFactoryType, InstanceKind instanceKind, Owned owned)
    {
        ServiceType = serviceType;
        _dependencyFactoryType = dependencyFactoryType;
        // A single key is built once from the constructor's serviceType. It is used for every
        // closed type this source serves.
        _instanceKey = InstanceKey.CreateRuntimeKey(instanceKind, owned, serviceType, null);
    }

    public Type ServiceType { get; }

    public bool TryFindServiceSource(IDynamicRegistrationSearchContext searchContext, Type serviceType,
        out IServiceSource? serviceSource)
    {
        if (serviceType.IsGenericType)
        {
            // Example: if the factory type is LazyServiceFactory<> and the service is Lazy<Foo>,
            // this builds LazyServiceFactory<Foo>. A new factory object is created on every
            // lookup.
            var factory = (IDependencyFactory)Activator.CreateInstance(
                _dependencyFactoryType.MakeGenericType(serviceType.GetGenericArguments()));

            serviceSource = new KeyedInstanceServiceSource(_instanceKey, factory);
            return true;
        }

        serviceSource = null;
        return false;
    }
}
