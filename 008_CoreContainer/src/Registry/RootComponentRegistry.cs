/*
 * Top-level registry with no parent. Every lookup, overrides included, goes to its own Registry,
 * which creates registrations on demand. Child scopes are ScopedComponentRegistry instances that
 * fall back to this root.
 */
using Core.Container.Build;
using Core.Container.Registration;

namespace Core.Container.Registry;

public class RootComponentRegistry : IScopedComponentRegistry
{
    private readonly Registry _registry;

    /// <summary>
    /// The default constructor starts with an empty map and no compile-time registrations.
    /// </summary>
    public RootComponentRegistry() : this(new Dictionary<Type, SingleThreadComponentRegistration>(),
        new EmptyCompileTimeRegistrations())
    {

    }

    public RootComponentRegistry(Dictionary<Type, SingleThreadComponentRegistration> registrations, ICompileTimeRegistrations compileTimeRegistrations)
    {
        _registry = new Registry(registrations, compileTimeRegistrations);
    }

    public IComponentRegistration GetOrCreateRegistration(Type serviceType)
    {
        return _registry.GetOrCreate(serviceType);
    }

    /// <summary>
    /// At the root, an override and a plain lookup are the same, because there is no parent to
    /// shadow.
    /// </summary>
    public IComponentRegistration OverrideComponentRegistrationForThisScope(Type serviceType)
    {
        return _registry.GetOrCreate(serviceType);
    }

    /// <summary>
    /// The child receives this root as its parent, so any type it does not hold is looked up here.
    /// </summary>
    public IScopedComponentRegistry CreateChildComponentRegistry()
    {
        return new ScopedComponentRegistry(this);
    }

    public IEnumerable<IComponentRegistration> Registrations => _registry.Registrations;

    public void Import(Dictionary<Type, SingleThreadComponentRegistration> registrations)
    {
        _registry.Import(registrations);
    }

    public void Dispose()
    {
        _registry.Dispose();
    }
}
