/*
 * Thread-safe cache holding one instance key per closed type. Every key is made with the same
 * instance kind and ownership.
 */
using System.Collections.Concurrent;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Storage;

namespace Core.Container.Registration.ServiceSource.Dynamic.OpenGenerics;

public class OpenGenericsInstanceKeyStorage
{
    private readonly InstanceKind _instanceKind;

    private readonly Owned _owned;

    private readonly ConcurrentDictionary<Type, InstanceKey> _instanceKeys = new();

    public OpenGenericsInstanceKeyStorage(InstanceKind instanceKind, Owned owned)
    {
        _instanceKind = instanceKind;
        _owned = owned;
    }

    public InstanceKey GetOrCreateInstanceKey(Type serviceType)
    {
        // Under a race, GetOrAdd may run the lambda more than once, but only one key is stored and
        // every caller gets that key. The lambda reads serviceType, which is equal to type here.
        return _instanceKeys.GetOrAdd(serviceType,
            type => InstanceKey.CreateRuntimeKey(_instanceKind, _owned, serviceType, null));
    }
}
