/*
 * Carries the type, feature key, instance kind and lifetime scope kind of an instance before the
 * container creates it; all four are set once in the constructor and are read-only after.
 */
using Core.Container.Attributes;

namespace Core.Container.EventArgs;

/// <summary>
/// Describes an instance the container is about to create.
/// </summary>
public class WillCreateInstanceEventArgs
{
    public WillCreateInstanceEventArgs(Type objectType, string featureKey, InstanceKind instanceKind,
        LifetimeScopeKind lifetimeScopeKind)
    {
        ObjectType = objectType;
        FeatureKey = featureKey;
        InstanceKind = instanceKind;
        LifetimeScopeKind = lifetimeScopeKind;
    }

    public Type ObjectType { get; }
    public string FeatureKey { get; }
    public InstanceKind InstanceKind { get; }
    public LifetimeScopeKind LifetimeScopeKind { get; }
}
