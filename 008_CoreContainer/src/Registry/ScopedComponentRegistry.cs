/*
 * Scope-level registry that shadows its parent. Types registered in this scope come from the
 * scope's own Registry, and all others are looked up in the parent, which can be another scope or
 * the root. Nested scopes form a chain ending at the root.
 */
using Core.Container.Build;
using Core.Container.Registration;

namespace Core.Container.Registry;

public class ScopedComponentRegistry : IScopedComponentRegistry
{
    private readonly IComponentRegistry _parentComponentRegistry;
    private readonly Registry _scopedRegistry;

    public ScopedComponentRegistry(IComponentRegistry parentComponentRegistry)
    {
        _parentComponentRegistry = parentComponentRegistry;
        _scopedRegistry = new Registry(new Dictionary<Type, SingleThreadComponentRegistration>(),
            new EmptyCompileTimeRegistrations());
    }

    public IComponentRegistration GetOrCreateRegistration(Type serviceType)
    {
        // Unknown types are created in the parent, not here. A scope therefore holds only the
        // types that were overridden or imported into it.
        return _scopedRegistry.HasRegistration(serviceType)
            ? _scopedRegistry.GetOrCreate(serviceType)
            : _parentComponentRegistry.GetOrCreateRegistration(serviceType);
    }

    public IScopedComponentRegistry CreateChildComponentRegistry()
    {
        return new ScopedComponentRegistry(this);
    }

    public void Import(Dictionary<Type, SingleThreadComponentRegistration> registrations)
    {
        // Imported types land in this scope only, so they shadow the parent for this scope and its
        // children.
        _scopedRegistry.Import(registrations);
    }

    public IEnumerable<IComponentRegistration> Registrations => _scopedRegistry.Registrations;

    /// <summary>
    /// Creates or returns this scope's own entry even when the parent already has one, so later
    /// lookups here stop reaching the parent.
    /// </summary>
    public IComponentRegistration OverrideComponentRegistrationForThisScope(Type serviceType)
    {
        return _scopedRegistry.GetOrCreate(serviceType);
    }

    public void Dispose()
    {
        // Only this scope's registrations are disposed; the parent is left untouched.
        _scopedRegistry.Dispose();
    }
}
