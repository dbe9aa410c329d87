namespace Core.Container.Registration.ServiceSource.Dynamic.OpenGenerics;

/// <summary>
/// Holds one dynamic source per generic type definition.
/// </summary>
public interface IAggregatedBuildInGenericsDynamicRegistrationSource : IDynamicRegistrationSource
{
    void AddGenericTypeSource(Type serviceType, IDynamicRegistrationSource dynamicRegistrationSource);
}
