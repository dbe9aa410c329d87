/*
 * Builds registrations to add to a container that is already built, in a prototype of its own
 * created with the default registry capacity. Each Register method chooses an instance kind and
 * ownership and wraps the factory in a source with a run-time key. RegisterInstance wraps an
 * existing object without a key. All of them end in the same registration builder.
 */
using Core.Container.Attributes;
using Core.Container.Creation;
using Core.Container.Registration.ServiceSource;
using Core.Container.Storage;

namespace Core.Container.Build;

/// <summary>
/// Collects registrations for a container that is already built. Its instances take run-time keys,
/// since the storage slots of the container were sized at Build.
/// </summary>
public class UpdatingContainerBuilder : IContainerBuilder
{
    private readonly RegistrationBuilder _registrationBuilder;

    public UpdatingContainerBuilder(IContainer container)
    {
        Prototype = new ContainerPrototype(ContainerBuilder.DefaultRegistryCapacity);
        _registrationBuilder = new RegistrationBuilder(Prototype);
    }

    public ContainerPrototype Prototype { get; }

    /// <summary>
    /// A null instance throws at once, naming T, so nothing is registered for it.
    /// </summary>
    public IRegistrationBuilder RegisterInstance<T>(T instance) where T : class =>
        _registrationBuilder.With(typeof(T), new InstanceServiceSource(
            instance ?? throw new InvalidOperationException("Can not register null for: " + typeof(T).Name)));

    public IRegistrationBuilder RegisterSingleInstance(Type implementorType, IDependencyFactory instanceFactory,
        Owned owned = Owned.ByLifetimeScope, string featureKey = null) =>
        Register(implementorType, InstanceKind.Single, owned, featureKey, instanceFactory);

    /// <summary>
    /// Per-dependency instances are always Owned.Externally, so the caller cannot choose ownership
    /// here.
    /// </summary>
    public IRegistrationBuilder RegisterInstancePerDependency(Type implementorType, IDependencyFactory instanceFactory,
        string featureKey = null) =>
        Register(implementorType, InstanceKind.PerDependency, Owned.Externally, featureKey, instanceFactory);

    /// <summary>
    /// Unlike the other two, this takes no factory: it builds instances by reflection over the
    /// given type's public constructor with the most parameters.
    /// </summary>
    public IRegistrationBuilder RegisterInstancePerLifetimeScope(Type instanceType, Owned owned = Owned.ByLifetimeScope,
        string featureKey = null) =>
        Register(instanceType, InstanceKind.PerLifetimeScope, owned, featureKey, new ReflectionDependencyFactory(instanceType));

    /// <summary>
    /// The key is built from kind, ownership, implementor type and feature key, and is kept
    /// together with the factory that will make the instance.
    /// </summary>
    private IRegistrationBuilder Register(Type implementorType, InstanceKind instanceKind, Owned owned, string featureKey,
        IDependencyFactory dependencyFactory) =>
        _registrationBuilder.With(implementorType, new KeyedInstanceServiceSource(
            InstanceKey.CreateRuntimeKey(instanceKind, owned, implementorType, featureKey), dependencyFactory));
}
