/*
 * Root lifetime scope. It also answers IContainer with itself and exposes the instance creation
 * events. Update runs a caller-supplied action against a builder made for this container, then
 * imports the builder's registrations into the root registry. The event accessors forward to the
 * mediator that every child scope also receives, so handlers added here see creations in all
 * nested scopes. Every instance kind is resolved against the container itself.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.EventArgs;
using Core.Container.Events;
using Core.Container.Registration;
using Core.Container.Registration.ServiceSource.Dynamic;
using Core.Container.Storage;

namespace Core.Container
{
    public class Container : LifetimeScope, IContainer
    {
        public Container(IScopedComponentRegistry componentRegistry, IScopedInstanceStorage instanceStorage,
            IAggregatedDynamicRegistrationSource dynamicRegistrationSources, IInstanceEventsMediator instanceEventsMediator,
            List<IComponentContext> fallbackContexts)
            : base(
                componentRegistry, instanceStorage, dynamicRegistrationSources, instanceEventsMediator, fallbackContexts)
        {
            // The base constructor has already bound IComponentContext and ILifetimeScope to this
            // scope. This adds IContainer, using the same self instance source.
            ComponentRegistry
                .OverrideComponentRegistrationForThisScope(typeof(IContainer))
                .AddServiceSource(SelfInstanceSource);
        }

        public void Update(Action<IContainerBuilder> updateAction)
        {
            var updatingContainerBuilder = new UpdatingContainerBuilder(this);
            updateAction(updatingContainerBuilder);
            // Import happens only after the action returns, so registrations made inside the
            // action are not visible until it completes.
            ComponentRegistry.Import(updatingContainerBuilder.Prototype.Registrations);
        }

        public event Action<WillCreateInstanceEventArgs> WillCreateInstance
        {
            add => InstanceEventsMediator.WillCreateInstance += value;
            remove => InstanceEventsMediator.WillCreateInstance -= value;
        }

        public event Action<Type> DidCreateInstance
        {
            add => InstanceEventsMediator.DidCreateInstance += value;
            remove => InstanceEventsMediator.DidCreateInstance -= value;
        }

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
            // Root of the scope chain, so child scopes end their upward search for Single and
            // other kinds here.
            return this;
        }
    }
}
