/*
 * Routes closed generic service types to the dynamic source registered for their generic type
 * definition, so one source serves every closed form of an open generic.
 */
using Core.Container.Build;
using Core.Container.Registration.ResolutionContext;
using Core.Container.Registration.ServiceSource.Dynamic.OpenGenerics.Enumerable;

namespace Core.Container.Registration.ServiceSource.Dynamic.OpenGenerics;

public class AggregatedGenericsDynamicRegistrationSource : IAggregatedBuildInGenericsDynamicRegistrationSource
{
    /// <summary>
    /// Keyed by open generic type definition. This is a plain Dictionary, so callers must supply
    /// any locking.
    /// </summary>
    private readonly Dictionary<Type, IDynamicRegistrationSource> _genericRegistrationSources =
        new();


    public bool TryFindServiceSource(IDynamicRegistrationSearchContext searchContext, Type serviceType,
        out IServiceSource? serviceSource)
    {
        // Example: IFoo<int> is looked up under IFoo<>. Non-generic types and unknown definitions
        // return false.
        if (serviceType.IsGenericType &&
            _genericRegistrationSources.TryGetValue(serviceType.GetGenericTypeDefinition(), out var registrationSource))
            return registrationSource.TryFindServiceSource(searchContext, serviceType, out serviceSource);

        serviceSource = null;
        return false;
    }

    public void AddGenericTypeSource(Type serviceType, IDynamicRegistrationSource dynamicRegistrationSource)
    {
        // The key must be the open definition, such as typeof(IFoo<>), or lookups never match it.
        // A duplicate key throws instead of replacing the existing source.
        if (_genericRegistrationSources.ContainsKey(serviceType))
            throw new InvalidRegistrationException("A dynamic source for generic type '" + serviceType.Name +
                                               "' already registered.");

        _genericRegistrationSources.Add(serviceType, dynamicRegistrationSource);
    }
}
