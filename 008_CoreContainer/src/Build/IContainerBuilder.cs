using Core.Container.Attributes;
using Core.Container.Creation;
using Core.Container.Registration.ServiceSource;
using Core.Container.Registration.ServiceSource.Dynamic;
using Core.Container.Storage;

namespace Core.Container.Build;

/// <summary>
/// Who disposes an instance: the lifetime scope that holds it, or nobody in the container.
/// </summary>
public enum Owned
{
    ByLifetimeScope,
    ByContainer = ByLifetimeScope,
    Externally
}

/// <summary>
/// The registrations modules make; the extensions in ContainerBuilderExtensions build on these.
/// </summary>
public interface IContainerBuilder
{
    IRegistrationBuilder RegisterInstance<T>(T instance) where T : class;

    IRegistrationBuilder RegisterSingleInstance(Type implementorType, IDependencyFactory instanceFactory,
        Owned owned = Owned.ByLifetimeScope, string featureKey = null);

    IRegistrationBuilder RegisterInstancePerDependency(Type implementorType, IDependencyFactory instanceFactory,
        string featureKey = null);

    IRegistrationBuilder RegisterInstancePerLifetimeScope(Type instanceType, Owned owned = Owned.ByLifetimeScope,
        string featureKey = null);
}

/// <summary>
/// Names the services a registration is resolvable as.
/// </summary>
public interface IRegistrationBuilder
{
    IRegistrationBuilder As<TInterface>() where TInterface : class;
    IRegistrationBuilder As(Type serviceType);
    IRegistrationBuilder AsSelf();
}

/// <summary>
/// Names the open generic services an open generic registration is resolvable as.
/// </summary>
public interface IGenericRegistrationBuilder
{
    IGenericRegistrationBuilder As(Type openGenericServiceType);
}

/// <summary>
/// Where registrations are collected before Build.
/// </summary>
public interface IContainerPrototype
{
    void AddServiceSource(Type serviceType, IServiceSource serviceSource);
    void AddOpenGenericRegistrationSource(Type serviceType, IDynamicRegistrationSource openGenericRegistrationSource);
    InstanceKey GetInstanceKey(Type instanceType, InstanceKind instanceKind, Owned owned, string featureKey);
}

/// <summary>
/// Registrations made when the build was compiled; a service is looked up here when nothing else registered it.
/// </summary>
public interface ICompileTimeRegistrations
{
    SingleThreadComponentRegistration[] GetRegistrations(Type serviceType);
}
