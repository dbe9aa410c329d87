/*
 * Routes instance requests to one of four storages chosen by lifetime and ownership: single or per
 * lifetime scope, each split into owned by the container or owned externally. A child storage
 * shares both single storages with its parent by reference and gets empty clones of the per-scope
 * ones. Singletons are therefore common to the whole tree, while per-scope instances are separate
 * in each scope. Per-dependency instances are never stored; each request builds a new one.
 * Disposal covers only owned instances, and owned singletons are disposed only by the outer scope.
 */
using System;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.EventArgs;
using Core.Container.Events;
using Core.Container.Registration.ResolutionContext;

namespace Core.Container.Storage
{
    public class LifetimeScopedInstanceStorage : IScopedInstanceStorage
    {
        private readonly IInstanceEventsMediator _instanceEventsMediator;
        private readonly LifetimeScopeKind _lifetimeScopeKind;

        private readonly IInstanceStorage
            _notOwnedAndInheritedInstanceStorage;

        private readonly IInstanceStorage
            _notOwnedSingleInstanceStorage;

        private readonly IInstanceStorage
            _ownedAndInheritedInstanceStorage;

        private readonly IInstanceStorage
            _ownedSingleInstanceStorage;

        /// <summary>
        /// The public constructor builds the outer storage with four fresh InstanceStorages, sized
        /// by the build-time counts for each slot group.
        /// </summary>
        public LifetimeScopedInstanceStorage(LifetimeScopeKind lifetimeScopeKind,
            int ownedSingleInstanceCount,
            int notOwnedSingleInstanceCount,
            int ownedLifetimeScopeInstanceCount,
            int notOwnedLifetimeScopeInstanceCount,
            IInstanceEventsMediator instanceEventsMediator)
            : this(lifetimeScopeKind,
                new InstanceStorage(lifetimeScopeKind, ownedSingleInstanceCount,
                    instanceEventsMediator),
                new InstanceStorage(lifetimeScopeKind,
                    notOwnedSingleInstanceCount, instanceEventsMediator),
                new InstanceStorage(lifetimeScopeKind,
                    ownedLifetimeScopeInstanceCount, instanceEventsMediator),
                new InstanceStorage(lifetimeScopeKind,
                    notOwnedLifetimeScopeInstanceCount, instanceEventsMediator),
                instanceEventsMediator)
        {
            _lifetimeScopeKind = lifetimeScopeKind;
        }

        private LifetimeScopedInstanceStorage(
            LifetimeScopeKind lifetimeScopeKind,
            IInstanceStorage ownedSingleInstanceStorage,
            IInstanceStorage notOwnedSingleInstanceStorage,
            IInstanceStorage ownedAndInheritedInstanceStorage,
            IInstanceStorage notOwnedAndInheritedInstanceStorage,
            IInstanceEventsMediator instanceEventsMediator)
        {
            _lifetimeScopeKind = lifetimeScopeKind;

            _ownedSingleInstanceStorage = ownedSingleInstanceStorage;

            _notOwnedSingleInstanceStorage = notOwnedSingleInstanceStorage;

            _ownedAndInheritedInstanceStorage = ownedAndInheritedInstanceStorage;

            _notOwnedAndInheritedInstanceStorage = notOwnedAndInheritedInstanceStorage;

            _instanceEventsMediator = instanceEventsMediator;
        }

        /// <summary>
        /// Externally owned instances are never disposed here. Owned per-scope instances belong to
        /// this scope alone, so they are always disposed.
        /// </summary>
        public void DisposeOwnedInstances()
        {
            _ownedAndInheritedInstanceStorage.DisposeInstances();
            // Owned singletons are shared by reference with every inner storage, so only the outer
            // scope disposes them. Inner scopes would otherwise dispose singletons that are still
            // in use.
            if (_lifetimeScopeKind == LifetimeScopeKind.Outer)
            {
                _ownedSingleInstanceStorage.DisposeInstances();
            }
        }

        public IScopedInstanceStorage CreateChildStorage()
        {
            // The child is always marked Inner, whatever this storage's kind is, so disposing any
            // nested scope leaves the singletons alone.
            return new LifetimeScopedInstanceStorage(
                LifetimeScopeKind.Inner,
                _ownedSingleInstanceStorage,
                _notOwnedSingleInstanceStorage,
                _ownedAndInheritedInstanceStorage.CreateEmptyClone(LifetimeScopeKind.Inner),
                _notOwnedAndInheritedInstanceStorage.CreateEmptyClone(LifetimeScopeKind.Inner),
                _instanceEventsMediator
            );
        }

        public object GetOrCreateInstance(IResolutionContext resolutionContext, InstanceKey instanceKey,
            Creation.IDependencyFactory dependencyFactory)
        {
            switch (instanceKey.InstanceKind)
            {
                // Singletons come from storage shared across the tree, so the first scope to
                // request one creates it for all of them.
                case InstanceKind.Single:
                    switch (instanceKey.Owned)
                    {
                        case Owned.ByContainer:
                            return _ownedSingleInstanceStorage.GetOrCreateInstance(resolutionContext, instanceKey,
                                dependencyFactory);
                        case Owned.Externally:
                            return _notOwnedSingleInstanceStorage.GetOrCreateInstance(resolutionContext, instanceKey,
                                dependencyFactory);
                    }

                    break;
                case InstanceKind.PerLifetimeScope:
                    switch (instanceKey.Owned)
                    {
                        case Owned.ByContainer:
                            return _ownedAndInheritedInstanceStorage.GetOrCreateInstance(resolutionContext,
                                instanceKey, dependencyFactory);
                        case Owned.Externally:
                            return _notOwnedAndInheritedInstanceStorage.GetOrCreateInstance(resolutionContext,
                                instanceKey, dependencyFactory);
                    }

                    break;
                case InstanceKind.PerDependency:
                    switch (instanceKey.Owned)
                    {
                        case Owned.ByContainer:
                            // A new instance per request has no single owner that could dispose
                            // it, so only external ownership is accepted.
                            throw new NotSupportedException("Instances per dependency owned by container are not supported");
                        case Owned.Externally:
                            // The same events as for cached instances are raised, but no holder
                            // exists, so there is no lock and no circular dependency check.
                            var willCreateInstanceEventArgs = new WillCreateInstanceEventArgs(instanceKey.ObjectType,
                                instanceKey.FeatureKey, instanceKey.InstanceKind, _lifetimeScopeKind);
                            _instanceEventsMediator.RaiseWillCreateInstance(willCreateInstanceEventArgs);
                            var createdInstance = dependencyFactory.Create(
                                resolutionContext.GetComponentContextForScope(InstanceKind.PerDependency));
                            _instanceEventsMediator.RaiseDidCreateInstance(instanceKey.ObjectType);
                            return createdInstance;
                    }

                    break;
            }

            // Reached for an unlisted instance kind or an unlisted ownership value.
            throw new ArgumentOutOfRangeException(nameof(instanceKey.IndexKind), instanceKey.IndexKind, null);
        }
    }
}
