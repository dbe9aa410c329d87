/*
 * Collects what a container is built from: service sources grouped by service type, dynamic
 * registration sources, fallback contexts, and four counters that hand out storage slot indexes.
 * AddServiceSource files each source under its service type, and GetInstanceKey reserves the next
 * slot in the counter matching the instance kind and ownership. The constructor places the
 * aggregated open-generic source in DynamicRegistrationSources, so sources added later through
 * AddOpenGenericRegistrationSource are reachable without touching that list again.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Container.Registration.ServiceSource;
using Core.Container.Registration.ServiceSource.Dynamic;
using Core.Container.Registration.ServiceSource.Dynamic.OpenGenerics;
using Core.Container.Storage;
using JetBrains.Annotations;

namespace Core.Container.Build
{
    public class ContainerPrototype : IContainerPrototype
    {
        /// <summary>
        /// Holds open-generic sources; it is inserted into DynamicRegistrationSources once, so
        /// later AddOpenGenericRegistrationSource calls reach it through that list.
        /// </summary>
        private readonly AggregatedGenericsDynamicRegistrationSource _aggregatedGenericsDynamicRegistrationSource;
        
        public List<IComponentContext> FallbackContexts { get; } = new List<IComponentContext>(6);
        public List<IDynamicRegistrationSource> DynamicRegistrationSources { get; } = new List<IDynamicRegistrationSource>();

        /// <summary>
        /// Each counter is how many indexes its kind and ownership pair has handed out so far,
        /// which is also the next free index; all start at 0.
        /// </summary>
        public int OwnedSingleInstanceCount { get; private set; }
        public int NotOwnedSingleInstanceCount { get; private set; }
        public int OwnedLifetimeScopeInstanceCount { get; private set; }
        public int NotOwnedLifetimeScopeInstanceCount { get; private set; }

        public Dictionary<Type, SingleThreadComponentRegistration> Registrations { get; }
        public ContainerPrototype(int initialRegistrationsCapacity)
        {
            Registrations = new Dictionary<Type, SingleThreadComponentRegistration>(initialRegistrationsCapacity);
            _aggregatedGenericsDynamicRegistrationSource = new AggregatedGenericsDynamicRegistrationSource();
            // Added in the constructor, so it sits ahead of any source appended to the list
            // afterwards.
            DynamicRegistrationSources.Add(_aggregatedGenericsDynamicRegistrationSource);
        }
        
        public void AddServiceSource(Type serviceType, IServiceSource serviceSource)
        {
            // The first source for a service type creates its registration; further sources for
            // the same type are appended to that registration rather than replacing it.
            if (!Registrations.TryGetValue(serviceType, out var componentRegistration))
            {
                componentRegistration = new SingleThreadComponentRegistration(serviceType);
                Registrations[serviceType] = componentRegistration;
            }

            componentRegistration.Add(serviceSource);
        }

        public void AddOpenGenericRegistrationSource(Type serviceType, IDynamicRegistrationSource openGenericRegistrationSource) =>
            _aggregatedGenericsDynamicRegistrationSource.AddGenericTypeSource(serviceType, openGenericRegistrationSource);

        /// <summary>
        /// Each call reserves a slot, so calling it twice for the same type yields two distinct
        /// keys; featureKey may be null.
        /// </summary>
        public InstanceKey GetInstanceKey(Type instanceType, InstanceKind instanceKind, Owned owned, [CanBeNull] string featureKey) =>
            InstanceKey.CreateBuildTimeKey(
                instanceKind, 
                owned, 
                instanceType, 
                ReserveIndex(instanceKind, owned), 
                featureKey);

        private int ReserveIndex(InstanceKind instanceKind, Owned owned)
        {
            switch (instanceKind)
            {
                // For example, the first owned single instance gets 0 and the counter becomes 1,
                // and the next gets 1. Owned and externally owned counters are separate, so both
                // can hand out 0. The checked addition throws OverflowException past int.MaxValue.
                case InstanceKind.Single when owned == Owned.ByLifetimeScope:
                    var ownedNextIndex = OwnedSingleInstanceCount;
                    OwnedSingleInstanceCount = checked(ownedNextIndex + 1);
                    return ownedNextIndex;
                
                case InstanceKind.Single when owned == Owned.Externally:
                    var notOwnedNextIndex = NotOwnedSingleInstanceCount;
                    NotOwnedSingleInstanceCount = checked(notOwnedNextIndex + 1);
                    return notOwnedNextIndex;

                case InstanceKind.PerLifetimeScope when owned == Owned.ByLifetimeScope:
                    var ownedPerScopeInstanceCount = OwnedLifetimeScopeInstanceCount;
                    OwnedLifetimeScopeInstanceCount = checked (ownedPerScopeInstanceCount + 1);
                    return ownedPerScopeInstanceCount;
                
                case InstanceKind.PerLifetimeScope when owned == Owned.Externally:
                    var notOwnedPerScopeInstanceCount = NotOwnedLifetimeScopeInstanceCount;
                    NotOwnedLifetimeScopeInstanceCount = checked (notOwnedPerScopeInstanceCount + 1);
                    return notOwnedPerScopeInstanceCount;
                
                // Per-dependency instances take no slot, so -1 is returned and no counter changes.
                case InstanceKind.PerDependency when owned == Owned.Externally:
                    return -1;
                
                case InstanceKind.PerDependency when owned == Owned.ByLifetimeScope:
                    throw new NotSupportedException("Instance per dependency owned by lifetime scope is not supported.");
                
                // Reached for any instance kind or Owned value not matched above.
                default:
                    throw new ArgumentOutOfRangeException(nameof(instanceKind), instanceKind, null);
            }
        }
    }
}
