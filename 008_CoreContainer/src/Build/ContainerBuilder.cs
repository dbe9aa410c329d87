using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Container.Build.Generic;
using Core.Container.Creation;
using Core.Container.Events;
using Core.Container.Modules;
using Core.Container.Registration.ServiceSource;
using Core.Container.Registration.ServiceSource.Dynamic;
using Core.Container.Registration.ServiceSource.Dynamic.Array;
using Core.Container.Registration.ServiceSource.Dynamic.OpenGenerics;
using Core.Container.Registration.ServiceSource.Dynamic.OpenGenerics.AutoFactories;
using Core.Container.Registration.ServiceSource.Dynamic.OpenGenerics.Enumerable;
using Core.Container.Registration.ServiceSource.Dynamic.OpenGenerics.Lazy;
using Core.Container.Registration.ServiceSource.Delegation;
using Core.Container.Registry;
using Core.Container.Storage;

namespace Core.Container.Build
{
    /// <summary>
    /// Collects registrations, modules and dynamic sources, then turns them into a root container
    /// in Build; registration order assigns storage indices, so calls before Build decide slot
    /// layout.
    /// </summary>
    public class ContainerBuilder : IContainerBuilder
    {
        /// <summary>
        /// Only the starting size of the registrations dictionary; it grows past this, so the value
        /// affects allocation, not a limit on registrations.
        /// </summary>
        public const int DefaultRegistryCapacity = 100;

        private readonly ContainerPrototype _containerPrototype;
        private readonly GenericRegistrationBuilder _genericRegistrationBuilder;
        private readonly List<IDynamicRegistrationSource> _dynamicRegistrationSources = new List<IDynamicRegistrationSource>();

        private readonly IList<Type> _registeredModules = new List<Type>();
        private readonly RegistrationBuilder _registrationBuilder;

        /// <summary>
        /// Shared by every builder; each entry maps an open service type to its factory type,
        /// always per dependency and owned externally, so the container never disposes the produced
        /// Lazy, Func or IEnumerable wrappers.
        /// </summary>
        private static readonly BuiltInOpenGenericRegistrationSource[] _builtInDynamicSources = new[]
        {
            new BuiltInOpenGenericRegistrationSource(
                typeof(Lazy<>),
                typeof(LazyServiceFactory<>)
                , InstanceKind.PerDependency
                , Owned.Externally),
            new BuiltInOpenGenericRegistrationSource(
                typeof(Func<>),
                typeof(FuncServiceFactory<>)
                , InstanceKind.PerDependency
                , Owned.Externally),
            new BuiltInOpenGenericRegistrationSource(
                typeof(Func<,>),
                typeof(FuncServiceFactory<,>)
                , InstanceKind.PerDependency
                , Owned.Externally),
            new BuiltInOpenGenericRegistrationSource(
                typeof(Func<,,>),
                typeof(FuncServiceFactory<,,>)
                , InstanceKind.PerDependency
                , Owned.Externally),
            new BuiltInOpenGenericRegistrationSource(
                typeof(Func<,,,>),
                typeof(FuncServiceFactory<,,,>)
                , InstanceKind.PerDependency
                , Owned.Externally),
            new BuiltInOpenGenericRegistrationSource(
                typeof(Func<,,,,>),
                typeof(FuncServiceFactory<,,,,>)
                , InstanceKind.PerDependency
                , Owned.Externally),
            new BuiltInOpenGenericRegistrationSource(
                typeof(Func<,,,,,>),
                typeof(FuncServiceFactory<,,,,,>)
                , InstanceKind.PerDependency
                , Owned.Externally),
            new BuiltInOpenGenericRegistrationSource(
                typeof(Func<,,,,,,>),
                typeof(FuncServiceFactory<,,,,,,>)
                , InstanceKind.PerDependency
                , Owned.Externally),
            new BuiltInOpenGenericRegistrationSource(
                typeof(Func<,,,,,,,>),
                typeof(FuncServiceFactory<,,,,,,,>)
                , InstanceKind.PerDependency
                , Owned.Externally),
            new BuiltInOpenGenericRegistrationSource(
                typeof(IEnumerable<>),
                typeof(EnumerableServiceFactory<>)
                , InstanceKind.PerDependency
                , Owned.Externally)
        };
        
        /// <summary>
        /// Added only when RegisterIFactorySources is true at Build time, so changing the flag
        /// after Build has no effect on the built container.
        /// </summary>
        private static readonly BuiltInOpenGenericRegistrationSource[] _factoriesDynamicSources = new[]
        {
            new BuiltInOpenGenericRegistrationSource(
                typeof(IFactory<>),
                typeof(FactoryServiceFactory<>)
                , InstanceKind.PerDependency
                , Owned.Externally),
            new BuiltInOpenGenericRegistrationSource(
                typeof(IFactory<,>),
                typeof(FactoryServiceFactory<,>)
                , InstanceKind.PerDependency
                , Owned.Externally),
            new BuiltInOpenGenericRegistrationSource(
                typeof(IFactory<,,>),
                typeof(FactoryServiceFactory<,,>),
                InstanceKind.PerDependency
                , Owned.Externally),
            new BuiltInOpenGenericRegistrationSource(
                typeof(IFactory<,,,>),
                typeof(FactoryServiceFactory<,,,>),
                InstanceKind.PerDependency
                , Owned.Externally),
            new BuiltInOpenGenericRegistrationSource(
                typeof(IFactory<,,,,>),
                typeof(FactoryServiceFactory<,,,,>)
                , InstanceKind.PerDependency
                , Owned.Externally),
            new BuiltInOpenGenericRegistrationSource(
                typeof(IFactory<,,,,,>),
                typeof(FactoryServiceFactory<,,,,,>)
                , InstanceKind.PerDependency
                , Owned.Externally),
            new BuiltInOpenGenericRegistrationSource(
                typeof(IFactory<,,,,,,>),
                typeof(FactoryServiceFactory<,,,,,,>)
                , InstanceKind.PerDependency
                , Owned.Externally),
            new BuiltInOpenGenericRegistrationSource(
                typeof(IFactory<,,,,,,,>),
                typeof(FactoryServiceFactory<,,,,,,,>)
                , InstanceKind.PerDependency
                , Owned.Externally),
        };

        /// <summary>
        /// Gets or sets flag that says if IFactory implementation should be automatic provided.
        /// </summary>
        public bool RegisterIFactorySources { get; set; } = true;

        /// <summary>
        /// Gets or sets compiletime dependencies.
        /// </summary>
        public ICompileTimeRegistrations CompileTimeRegistrations { get; set; } = new EmptyCompileTimeRegistrations();

        public ContainerBuilder(int initialRegistryCapacity = DefaultRegistryCapacity)
        {
            // The prototype must exist before both registration builders, since they write into
            // it.
            _containerPrototype = new ContainerPrototype(initialRegistryCapacity);
            _genericRegistrationBuilder = new GenericRegistrationBuilder(_containerPrototype);
            // One RegistrationBuilder is reused for every non-generic registration; With
            // overwrites its state, so a returned builder must be finished with As calls before
            // the next Register call.
            _registrationBuilder = new RegistrationBuilder(_containerPrototype);
        }

        /// <summary>
        /// Registers provided prebuilt instance. If that instance implements IDisposable then it will be treated as owned instance.
        /// </summary>
        public IRegistrationBuilder RegisterInstance<T>(T instance) where T : class
        {
            var instanceType = typeof(T);
            
            // Rejected here because the service source would otherwise hold null and every resolve
            // of the type would return it.
            if (instance == null)
            {
                throw new InvalidOperationException("Can not register null for: " + instanceType.Name);
            }

            return _registrationBuilder.With(instanceType, new InstanceServiceSource(instance));
        }
        
        /// <summary>
        /// Same as RegisterSingleInstance(Type type, ...)
        /// Generic object does not provide any performance boost compared to that method, why are created simple to use extension in the ContainerBuilderExtensions class.
        /// </summary>
        public IRegistrationBuilder RegisterSingleInstance(Type implementorType, IDependencyFactory instanceFactory, 
            Owned owned = Owned.ByLifetimeScope, string featureKey = null) =>
            RegisterKeyedInstance(
                implementorType,
                _containerPrototype.GetInstanceKey(implementorType, InstanceKind.Single, owned, featureKey),
                instanceFactory);

        /// <summary>
        /// Register a transient factory method
        /// </summary>
        public IRegistrationBuilder RegisterInstancePerDependency(Type implementorType, IDependencyFactory instanceFactory, string featureKey = null)
        {
            // Per-dependency keys reserve no storage slot (index -1) and are always owned
            // externally, since ownership by a scope is not supported for them.
            var instanceKey = _containerPrototype.GetInstanceKey(implementorType, InstanceKind.PerDependency, Owned.Externally, featureKey);
            return RegisterKeyedInstance(implementorType, instanceKey, instanceFactory);
        }

        /// <summary>
        /// Registers instance that will be resolved by reflection, but reused per lifetime scope.
        /// </summary>
        public IRegistrationBuilder RegisterInstancePerLifetimeScope(Type instanceType, Owned owned = Owned.ByLifetimeScope, string featureKey = null)
        {
            // Each call reserves a new per-scope slot, so registering the same type twice yields
            // two separate instances per scope.
            var instanceKey = _containerPrototype.GetInstanceKey(instanceType, InstanceKind.PerLifetimeScope, owned, featureKey);
            return RegisterKeyedInstance(instanceType, instanceKey, new ReflectionDependencyFactory(instanceType));
        }

        /// <summary>
        /// Stores instances of generic open types.
        /// Example closed types: List&lt;string> and List&lt;int> will resolve to open type: List&lt;&gt;.
        /// Then dependencies for such open type are resolved and activated once, so they can be reused by all closed implementations.
        /// All dependencies should be also resolvable by open generic arguments.
        /// </summary>
        public IGenericRegistrationBuilder RegisterSingleInstanceGeneric(Type openGenericType, Owned owned = Owned.ByLifetimeScope) =>
            _genericRegistrationBuilder.With(openGenericType, new OpenGenericRegistrationSource(openGenericType, InstanceKind.Single, owned));
        
        /// <summary>
        /// Stores instances of generic open types.
        /// Example closed types: List&lt;string> and List&lt;int> will resolve to open type: List&lt;&gt;.
        /// Then dependencies for such open type are resolved and activated one per resolved instance, since all closed generic types may have different combination of those.
        /// All dependencies should be also resolvable by open generic arguments.
        /// </summary>
        public IGenericRegistrationBuilder RegisterInstancePerDependencyGeneric(Type openGenericType) =>
            _genericRegistrationBuilder.With(openGenericType, new OpenGenericRegistrationSource(openGenericType, InstanceKind.PerDependency, Owned.Externally));
        
        /// <summary>
        /// Stores instances of generic open types.
        /// Example closed types: List&lt;string> and List&lt;int> will resolve to open type: List&lt;&gt;.
        /// Then dependencies for such open type are resolved and activated once per lifetime scope, so they can be reused by all closed implementations in that scope.
        /// All dependencies should be also resolvable by open generic arguments.
        /// </summary>
        public IGenericRegistrationBuilder RegisterInstancePerLifetimeScopeGeneric(Type openGenericType, Owned owned = Owned.ByLifetimeScope) =>
            _genericRegistrationBuilder.With(openGenericType, new OpenGenericRegistrationSource(openGenericType, InstanceKind.PerLifetimeScope, owned));
        
        /// <summary>
        /// Delegates resolving of specific type with provided IComponentContext. Best if used for making childs IContainer to delegate resolving to the parent.
        /// </summary>
        public void Delegate<T>(IComponentContext toComponentContext) where T : class =>
            _containerPrototype.AddServiceSource(
                typeof(T),
                new ComponentContextDelegatingServiceSource(toComponentContext, typeof(T)));

        /// <summary>
        /// Method uses the same container builder instance.
        /// </summary>
        public void ForOwnContainerOnly(Action<IContainerBuilder> registrations) => registrations(this);

        /// <summary>
        /// Registers assembly module
        /// </summary>
        public void RegisterModule(IAssemblyModule assemblyModule)
        {
            // Duplicates are detected by runtime type, so two instances of the same module class
            // count as the same module.
            var moduleType = assemblyModule.GetType();
            if (_registeredModules.Contains(moduleType))
            {
                throw new InvalidRegistrationException(moduleType.FullName + " module already registered");
            }
            
            // Services are registered before the type is recorded; if RegisterServices throws, the
            // module is not marked and may be registered again.
            assemblyModule.RegisterServices(this);
            _registeredModules.Add(moduleType);
        }

        /// <summary>
        /// Registers dynamic service source which is used when no previous registration of given service is exist.
        /// </summary>
        /// <param name="dynamicRegistrationSource">Dynamic source used when service resolver receives a request for service which is not registered statically.</param>
        public void RegisterSource(IDynamicRegistrationSource dynamicRegistrationSource) =>
            _dynamicRegistrationSources.Add(dynamicRegistrationSource);

        /// <summary>
        /// Adds root container as fallback container. When instance is not found in the root container, then it will be resolved in the fallback one.
        /// </summary>
        public void RegisterFallbackContext(IComponentContext componentContext) =>
            _containerPrototype.FallbackContexts.Add(componentContext);

        /// <summary>
        /// Creates container instance with currently provided builder attributes.
        /// </summary>
        public IContainer Build()
        {
            // Must run only once per builder; calling Build twice adds built-in sources and the
            // array source again to the same prototype.
            RegisterBuiltInGenerics(_containerPrototype);
            
            // User sources come after the aggregated generics source added by the prototype
            // constructor and before the array source, so this order sets resolution precedence.
            _containerPrototype.DynamicRegistrationSources.AddRange(_dynamicRegistrationSources);
            _containerPrototype.DynamicRegistrationSources.Add(new ArrayDynamicRegistrationSource());
            
            // The same mediator is shared by the storage and the container so instance events
            // raised by storage reach container subscribers.
            var instanceEventsMediator = new InstanceEventsMediator();
            
            // Storage sizes come from the counters reserved during registration; for example three
            // owned single registrations give an owned single array of length 3, indices 0 to 2.
            return new Container(
                new RootComponentRegistry(_containerPrototype.Registrations, CompileTimeRegistrations),
                new LifetimeScopedInstanceStorage(
                    LifetimeScopeKind.Root,
                    _containerPrototype.OwnedSingleInstanceCount,
                    _containerPrototype.NotOwnedSingleInstanceCount,
                    _containerPrototype.OwnedLifetimeScopeInstanceCount,
                    _containerPrototype.NotOwnedLifetimeScopeInstanceCount,
                    instanceEventsMediator),
                new AggregatedDynamicRegistrationSource(_containerPrototype.DynamicRegistrationSources),
                instanceEventsMediator,
                _containerPrototype.FallbackContexts);
        }

        /// <summary>
        /// Registration is not added to the prototype yet; it becomes resolvable only after As or
        /// AsSelf is called on the returned builder.
        /// </summary>
        private IRegistrationBuilder RegisterKeyedInstance(Type typeOfImplementor, InstanceKey instanceKey, IDependencyFactory dependencyFactory) =>
            _registrationBuilder.With(typeOfImplementor, new KeyedInstanceServiceSource(instanceKey, dependencyFactory));
        
        /// <summary>
        /// Open generic sources go to the aggregated generics source, not the plain dynamic source
        /// list.
        /// </summary>
        private void RegisterBuiltInGenerics(IContainerPrototype containerPrototype)
        {
            foreach (var dynamicSource in _builtInDynamicSources)
            {
                containerPrototype.AddOpenGenericRegistrationSource(dynamicSource.ServiceType, dynamicSource);
            }

            if (RegisterIFactorySources)
            {
                foreach (var dynamicSource in _factoriesDynamicSources)
                {
                    containerPrototype.AddOpenGenericRegistrationSource(dynamicSource.ServiceType, dynamicSource);
                }
            }
        }
        
    }
}
