using Core.Container.Registration.ResolutionContext;

namespace Core.Container.Registration.ServiceSource.Dynamic;

/// <summary>
/// Supplies a service source on demand for a service that has no registration.
/// </summary>
public interface IDynamicRegistrationSource
{
    bool TryFindServiceSource(IDynamicRegistrationSearchContext searchContext, Type serviceType,
        out IServiceSource serviceSource);
}

/// <summary>
/// The ordered list of dynamic sources a container consults; sources may be added after Build.
/// </summary>
public interface IAggregatedDynamicRegistrationSource : IDynamicRegistrationSource
{
    void AddDynamicRegistrationSource(IDynamicRegistrationSource dynamicRegistrationSource);
    void AddOpenGenericRegistrationSource(Type serviceType, IDynamicRegistrationSource openGenericRegistrationSource);
}
