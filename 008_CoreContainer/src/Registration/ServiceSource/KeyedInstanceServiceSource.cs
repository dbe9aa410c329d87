/*
 * Service source that defers to the context's instance storage, passing its key and factory.
 * Whether an existing instance is reused is decided by the storage for that key.
 */
using Core.Container.Creation;
using Core.Container.Registration.ResolutionContext;
using Core.Container.Storage;

namespace Core.Container.Registration.ServiceSource;

public class KeyedInstanceServiceSource : IServiceSource
{
    private readonly IDependencyFactory _dependencyFactory;

    public readonly InstanceKey InstanceKey;

    public KeyedInstanceServiceSource(InstanceKey instanceKey, IDependencyFactory dependencyFactory)
    {
        InstanceKey = instanceKey;
        _dependencyFactory = dependencyFactory;
    }

    public object Resolve(IResolutionContext resolutionContext)
    {
        // The storage receives the context as well, so the factory can resolve further
        // dependencies through it.
        return resolutionContext.InstanceStorage.GetOrCreateInstance(resolutionContext, InstanceKey,
            _dependencyFactory);
    }
}
