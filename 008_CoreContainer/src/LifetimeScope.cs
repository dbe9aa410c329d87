/*
 * Base of the scope hierarchy; it resolves services through a scoped component registry and acts
 * as its own resolution context. It registers itself as IComponentContext and ILifetimeScope, then
 * resolves by fetching or creating a registration for the requested type and letting it build the
 * instance. A parameterised resolve wraps this scope in a context that carries the parameters.
 * Child scopes are tracked so that disposing a scope disposes its registry, its owned instances
 * and every child that is still alive. Any public operation after disposal throws
 * LifetimeScopeDisposedException.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Container.Events;
using Core.Container.Extensions;
using Core.Container.Registration;
using Core.Container.Registration.ResolutionContext;
using Core.Container.Registration.ResolutionContext.Parameters;
using Core.Container.Registration.ServiceSource;
using Core.Container.Registration.ServiceSource.Dynamic;
using Core.Container.Storage;

namespace Core.Container
{
    public abstract class LifetimeScope : ILifetimeScope, IResolutionContext
    {
        /// <summary>
        /// Protected so that subclasses can derive child storage from it when they create child
        /// scopes.
        /// </summary>
        protected readonly IScopedInstanceStorage _instanceStorage;
        protected readonly List<IComponentContext> FallbackContexts;
        protected readonly IInstanceEventsMediator InstanceEventsMediator;
        protected readonly InstanceServiceSource SelfInstanceSource;
        /// <summary>
        /// Holds only children that have not yet been disposed. Each child removes itself through
        /// its Disposed event.
        /// </summary>
        private readonly List<ILifetimeScope> _activeChildLifetimeScopes = new List<ILifetimeScope>();

        public LifetimeScope(IScopedComponentRegistry componentRegistry, IScopedInstanceStorage instanceStorage,
            IAggregatedDynamicRegistrationSource dynamicRegistrationSource,
            IInstanceEventsMediator instanceEventsMediator, List<IComponentContext> fallbackContexts)
        {
            _instanceStorage = instanceStorage;
            DynamicRegistrationSource = dynamicRegistrationSource;
            ComponentRegistry = componentRegistry;
            InstanceEventsMediator = instanceEventsMediator;
            FallbackContexts = fallbackContexts;

            // A single source serves this scope for each self-service type registered below and in
            // Container.
            SelfInstanceSource = new InstanceServiceSource(this);

            ComponentRegistry
                .OverrideComponentRegistrationForThisScope(typeof(IComponentContext))
                .AddServiceSource(SelfInstanceSource);

            ComponentRegistry
                .OverrideComponentRegistrationForThisScope(typeof(ILifetimeScope))
                .AddServiceSource(SelfInstanceSource);
        }

        public IAggregatedDynamicRegistrationSource DynamicRegistrationSource { get; }
        public IScopedComponentRegistry ComponentRegistry { get; }

        public object Resolve(Type serviceType)
        {
            // Every entry point checks disposal first, so a disposed scope never touches its
            // disposed registry.
            EnsureLifetimeScopeNotDisposed(serviceType);
            return ResolveService(serviceType, this);
        }

        public object[] ResolveAll(Type serviceType)
        {
            EnsureLifetimeScopeNotDisposed(serviceType);
            // This scope is passed both as the resolution context and as the component context.
            return ComponentRegistry.GetOrCreateRegistration(serviceType).ResolveAll(this, this);
        }

        public object Resolve(Type serviceType, IParametersProvider parametersProvider)
        {
            EnsureLifetimeScopeNotDisposed(serviceType);
            // The wrapper carries the parameters while it still delegates scope lookups to this
            // scope.
            var resolutionContext = new ResolutionContextWithParameters(this, parametersProvider);
            return ResolveService(serviceType, resolutionContext);
        }

        public bool HasService(Type serviceType)
        {
            EnsureLifetimeScopeNotDisposed(serviceType);
            return ComponentRegistry.GetOrCreateRegistration(serviceType).HasAnyServiceSource(this);
        }

        public ILifetimeScope BeginLifetimeScope()
        {
            EnsureLifetimeScopeNotDisposed();
            var innerLifetimeScope = CreateChildLifetimeScope();
            // The child reports its own disposal, which removes it from the active list without
            // the parent polling.
            innerLifetimeScope.Disposed += OnInnerLifetimeScopeDisposed;
            _activeChildLifetimeScopes.Add(innerLifetimeScope);
            return innerLifetimeScope;
        }

        public bool IsDisposed { get; private set; }
        public event Action<ILifetimeScope> Disposed;

        public bool TryFindFallbackContext(Type serviceType, out IComponentContext fallbackContext)
        {
            // Fallbacks are searched in list order, and the first one that reports the service
            // wins.
            foreach (var context in FallbackContexts)
            {
                if (context.HasService(serviceType))
                {
                    fallbackContext = context;
                    return true;
                }
            }

            fallbackContext = null;
            return false;
        }

        public bool TryFindServiceSource(IDynamicRegistrationSearchContext searchContext, Type serviceType,
            out IServiceSource serviceSource)
        {
            return DynamicRegistrationSource.TryFindServiceSource(searchContext, serviceType, out serviceSource);
        }

        public IComponentContext DefaultComponentContext => this;

        public IContextDependentInstanceStorage InstanceStorage => _instanceStorage;

        public abstract IComponentContext GetComponentContextForScope(InstanceKind instanceKind);

        public abstract ILifetimeScope CreateChildLifetimeScope();

        /// <summary>
        /// Unsubscribes as well as removing, so the child no longer holds a reference to this
        /// scope's handler.
        /// </summary>
        private void OnInnerLifetimeScopeDisposed(ILifetimeScope lifetimeScope)
        {
            lifetimeScope.Disposed -= OnInnerLifetimeScopeDisposed;
            _activeChildLifetimeScopes.Remove(lifetimeScope);
        }

        private object ResolveService(Type serviceType, IResolutionContext resolutionContext)
        {
            // A resolve that fails with an empty-registration error is retried exactly once. All
            // other runtime container errors are rethrown unchanged. If the retry fails, its
            // exception propagates.
            try
            {
                return ResolveServiceWithoutNewRegistrations(serviceType, resolutionContext);
            }
            catch (RuntimeContainerException re)
            {
                var isEmptyRegistration = re.GetEmptyRegistrationException() != null;
                if (!isEmptyRegistration)
                {
                    throw;
                }
                else
                {
                    return ResolveServiceWithoutNewRegistrations(serviceType, resolutionContext);
                }
            }
        }

        private object ResolveServiceWithoutNewRegistrations(Type serviceType,
            IResolutionContext resolutionContext)
        {
            return ComponentRegistry
                .GetOrCreateRegistration(serviceType)
                .Resolve(resolutionContext);
        }

        /// <summary>
        /// A null service type leaves the service name empty in the message. BeginLifetimeScope
        /// passes no type.
        /// </summary>
        private void EnsureLifetimeScopeNotDisposed(Type serviceType = null)
        {
            if (IsDisposed)
            {
                throw new LifetimeScopeDisposedException(
                    $"Can not resolve service {serviceType}, lifetime scope was disposed");
            }
        }

        protected virtual void OnDisposed()
        {
            ComponentRegistry.Dispose();
            _instanceStorage.DisposeOwnedInstances();
            // The handler is removed before Dispose. Otherwise each child's Disposed event would
            // call OnInnerLifetimeScopeDisposed, which removes from this list during the foreach
            // and makes the enumeration throw.
            foreach (var innerLifetimeScope in _activeChildLifetimeScopes)
            {
                innerLifetimeScope.Disposed -= OnInnerLifetimeScopeDisposed;
                innerLifetimeScope.Dispose();
            }

            _activeChildLifetimeScopes.Clear();
        }

        public void Dispose()
        {
            // The flag is set before cleanup, so any resolve attempted while disposing, or after
            // it, throws.
            IsDisposed = true;
            OnDisposed();
            Disposed.Raise(this);
        }
    }
}
