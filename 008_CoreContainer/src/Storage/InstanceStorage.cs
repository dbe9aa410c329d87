/*
 * Caches one instance per key and creates it at most once. Build-time keys map to a fixed array of
 * holders, and runtime keys map to holders added on demand to a concurrent dictionary. Creation
 * takes a lock per holder and raises will-create and did-create events around the factory call.
 * Re-entry into a holder that is still being created is reported as a circular dependency.
 * Disposal walks both collections, and CreateEmptyClone produces a storage of the same size with
 * no instances.
 */
using System;
using System.Collections.Concurrent;
using Core.Container.Attributes;
using Core.Container.EventArgs;
using Core.Container.Events;
using Core.Container.Extensions;
using Core.Container.Registration.ResolutionContext;

namespace Core.Container.Storage
{
    public class InstanceStorage : IInstanceStorage
    {
        private readonly IInstanceEventsMediator _instanceEventsMediator;
        private readonly LifetimeScopeKind _lifetimeScopeKind;
        private readonly InstanceHolder[] _predefinedInstances;
        private readonly ConcurrentDictionary<InstanceKey, InstanceHolder> _runtimeInstances;

        public InstanceStorage(LifetimeScopeKind lifetimeScopeKind, int predefinedInstanceCount,
            IInstanceEventsMediator instanceEventsMediator)
        {
            _lifetimeScopeKind = lifetimeScopeKind;
            _instanceEventsMediator = instanceEventsMediator;
            // Every slot is filled with an empty holder up front, so build-time lookups never see
            // null and never allocate.
            _predefinedInstances = new InstanceHolder[predefinedInstanceCount];
            _runtimeInstances = new ConcurrentDictionary<InstanceKey, InstanceHolder>();
            for (int i = 0; i < predefinedInstanceCount; i++)
            {
                _predefinedInstances[i] = new InstanceHolder();
            }
        }

        public object GetOrCreateInstance(IResolutionContext resolutionContext, InstanceKey instanceKey,
            Creation.IDependencyFactory dependencyFactory)
        {
            InstanceHolder holder;
            switch (instanceKey.IndexKind)
            {
                case IndexKind.BuildTime:
                    holder = _predefinedInstances[instanceKey.Index];

                    break;
                case IndexKind.Runtime:
                    // GetOrAdd can run the value factory more than once under contention, but only
                    // one holder is stored, and every caller uses the stored holder.
                    holder = _runtimeInstances.GetOrAdd(instanceKey, key => new InstanceHolder());
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(instanceKey.IndexKind), instanceKey.IndexKind, null);
            }

            return GetOrCreateInstance(resolutionContext, instanceKey, dependencyFactory, holder);
        }

        public void DisposeInstances()
        {
            foreach (var holder in _predefinedInstances)
            {
                holder.Instance.DisposeIfDisposable();
            }

            foreach (var instanceHolder in _runtimeInstances.Values)
            {
                instanceHolder.Instance.DisposeIfDisposable();
            }
        }

        public IInstanceStorage CreateEmptyClone(LifetimeScopeKind lifetimeScopeKind)
        {
            // The clone keeps the slot count, so build-time indexes stay valid in it, but it gets
            // fresh holders and none of the runtime entries.
            return new InstanceStorage(lifetimeScopeKind, _predefinedInstances.Length, _instanceEventsMediator);
        }

        private object GetOrCreateInstance(IResolutionContext resolutionContext, InstanceKey instanceKey,
            Creation.IDependencyFactory dependencyFactory, InstanceHolder holder)
        {
            var instanceEventsMediator = _instanceEventsMediator;
            // Fast path without the lock once the instance exists.
            if (holder.Instance != null)
            {
                return holder.Instance;
            }

            lock (holder)
            {
                // Checked again under the lock, because another thread may have finished creating
                // while this one waited.
                if (holder.Instance != null)
                {
                    return holder.Instance;
                }

                // Monitor locks are reentrant, so when a factory asks for its own key on the same
                // thread, it passes the lock and finds IsCreating set. Another thread would
                // instead block until creation ends.
                if (holder.IsCreating)
                {
                    throw new CircularDependencyException("Circular dependency detected");
                }

                holder.IsCreating = true;
                try
                {
                    var willCreateInstanceEventArgs = new WillCreateInstanceEventArgs(instanceKey.ObjectType,
                        instanceKey.FeatureKey, instanceKey.InstanceKind, _lifetimeScopeKind);
                    instanceEventsMediator.RaiseWillCreateInstance(willCreateInstanceEventArgs);
                    // The factory gets the component context that the resolution context chooses
                    // for this key's instance kind. For example, a Single key inside a child scope
                    // is built against the root container.
                    holder.Instance = dependencyFactory.Create(
                        resolutionContext.GetComponentContextForScope(instanceKey.InstanceKind));
                    instanceEventsMediator.RaiseDidCreateInstance(instanceKey.ObjectType);
                }
                finally
                {
                    // Reset even when the factory throws. Instance stays null, so a later call
                    // tries to create it again instead of reporting a false cycle.
                    holder.IsCreating = false;
                }
            }

            return holder.Instance;
        }

        private class InstanceHolder
        {
            public object Instance;
            public bool IsCreating;
        }
    }
}
