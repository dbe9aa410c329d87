/*
 * Child scope whose registry and instance storage are children of its parent's, while it shares
 * the parent's dynamic registration sources, event mediator and fallback contexts. Per-dependency
 * and per-lifetime-scope instances are built against this scope. Any other instance kind is handed
 * up the parent chain until some scope accepts it; the root Container accepts every kind.
 */
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Container.Events;
using Core.Container.Registration;
using Core.Container.Registration.ServiceSource.Dynamic;
using Core.Container.Storage;

namespace Core.Container
{
    public class ChildLifetimeScope : LifetimeScope
    {
        /// <summary>
        /// Used only to pass instance kinds this scope does not own up to the enclosing scope.
        /// </summary>
        private readonly LifetimeScope _parentLifetimeScope;

        public ChildLifetimeScope(IScopedComponentRegistry componentRegistry, IScopedInstanceStorage instanceStorage,
            IAggregatedDynamicRegistrationSource dynamicRegistrationSources, IInstanceEventsMediator instanceEventsMediator,
            List<IComponentContext> fallbackContexts, LifetimeScope parentLifetimeScope)
            : base(
                componentRegistry, instanceStorage, dynamicRegistrationSources, instanceEventsMediator, fallbackContexts)
        {
            _parentLifetimeScope = parentLifetimeScope;
        }

        /// <summary>
        /// The grandchild gets child copies of this scope's registry and storage and the same
        /// shared services, and it records this scope as its parent. Nested scopes therefore form a
        /// chain back to the Container.
        /// </summary>
        public override ILifetimeScope CreateChildLifetimeScope()
        {
            return new ChildLifetimeScope(
                ComponentRegistry.CreateChildComponentRegistry(),
                _instanceStorage.CreateChildStorage(),
                DynamicRegistrationSource,
                InstanceEventsMediator,
                FallbackContexts,
                this);
        }

        public override IComponentContext GetComponentContextForScope(InstanceKind instanceKind)
        {
            // These two kinds belong to the scope that is resolving, so their dependencies come
            // from this scope's registrations.
            if (instanceKind == InstanceKind.PerDependency || instanceKind == InstanceKind.PerLifetimeScope)
            {
                return this;
            }

            // Any other kind, such as Single, recurses upward. It reaches the Container, which
            // returns itself, so singletons are built against the root.
            return _parentLifetimeScope.GetComponentContextForScope(instanceKind);
        }
    }
}
