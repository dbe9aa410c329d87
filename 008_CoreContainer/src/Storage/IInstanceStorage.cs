using Core.Container.Attributes;
using Core.Container.Creation;
using Core.Container.Registration.ResolutionContext;

namespace Core.Container.Storage;

/// <summary>
/// Whether a key addresses a slot reserved at build time or is looked up by itself at run time.
/// </summary>
public enum IndexKind
{
    BuildTime,
    Runtime
}

/// <summary>
/// Returns the instance held for the key, creating it through the factory when there is none.
/// </summary>
public interface IContextDependentInstanceStorage
{
    object GetOrCreateInstance(IResolutionContext resolutionContext, InstanceKey instanceKey,
        IDependencyFactory dependencyFactory);
}

/// <summary>
/// One store of instances; it disposes all of them on request.
/// </summary>
public interface IInstanceStorage : IContextDependentInstanceStorage
{
    void DisposeInstances();
    IInstanceStorage CreateEmptyClone(LifetimeScopeKind lifetimeScopeKind);
}

/// <summary>
/// The storage of one lifetime scope; a child storage shares the single instances.
/// </summary>
public interface IScopedInstanceStorage : IContextDependentInstanceStorage
{
    void DisposeOwnedInstances();
    IScopedInstanceStorage CreateChildStorage();
}
