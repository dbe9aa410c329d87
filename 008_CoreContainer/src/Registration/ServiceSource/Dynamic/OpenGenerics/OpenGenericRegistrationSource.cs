/*
 * Serves closed generic services from one open generic implementor. The service's type arguments
 * close the implementor, a reflection factory builds it, and a shared storage supplies one
 * instance key per closed implementor.
 */
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Creation;
using Core.Container.Registration.ResolutionContext;
using Core.Container.Storage;

namespace Core.Container.Registration.ServiceSource.Dynamic.OpenGenerics;

public class OpenGenericRegistrationSource : IDynamicRegistrationSource
{
    /// <summary>
    /// Its type parameters must match the service's type arguments one to one, or MakeGenericType
    /// throws ArgumentException.
    /// </summary>
    private readonly Type _implementorOpenGenericType;

    private readonly OpenGenericsInstanceKeyStorage _openGenericsInstanceKeyStorage;


    public OpenGenericRegistrationSource(Type implementorOpenGenericType, InstanceKind instanceKind, Owned owned)
    {
        _implementorOpenGenericType = implementorOpenGenericType;
        _openGenericsInstanceKeyStorage = new OpenGenericsInstanceKeyStorage(instanceKind, owned);
    }

    public bool TryFindServiceSource(IDynamicRegistrationSearchContext searchContext, Type serviceType,
        out IServiceSource? serviceSource)
    {
        // Non-generic service types are never served by this source.
        if (serviceType.IsGenericType)
        {
            var implementorType = _implementorOpenGenericType.MakeGenericType(serviceType.GetGenericArguments());
            var dependencyFactory = new ReflectionDependencyFactory(implementorType);
            // Keys are cached per closed type, so two lookups for Foo<int> get the same key while
            // Foo<string> gets another. The factory object itself is new on each lookup.
            var instanceKey = _openGenericsInstanceKeyStorage.GetOrCreateInstanceKey(implementorType);

            serviceSource = new KeyedInstanceServiceSource(instanceKey, dependencyFactory);
            return true;
        }

        serviceSource = null;
        return false;
    }
}
