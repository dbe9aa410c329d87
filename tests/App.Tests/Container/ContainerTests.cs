/*
 * Checks a dependency injection container end to end. Each test builds a root container from
 * compile-time exported types (Clock, Request), a module's registrations (Session, Named) and
 * optional extra registrations. It then resolves from the root and from nested lifetime scopes.
 * This covers each lifetime; the implicit Func, Lazy, IEnumerable and IFactory relationships; how
 * cycles and missing registrations are reported; and how disposal flows from a scope to its
 * children and to the instances it owns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Modules;
using Core.Container.Registration;
using Core.Container.Registry;
using Core.Container.Storage;
using Xunit;

namespace App.Tests.Container
{
    public interface IClock { }
    public interface IRequest { IClock Clock { get; } }
    public interface ISession { }

    /// <summary>
    /// Clock has no lifetime attribute, and the first test shows it acts as one instance owned by
    /// the root: the root and the child get the same object, and only disposing the root disposes
    /// it.
    /// </summary>
    [Export(typeof(IClock))]
    public class Clock : IClock, IDisposable
    {
        public bool IsDisposed;
        public void Dispose() => IsDisposed = true;
    }

    /// <summary>
    /// InstancePerDependency gives every resolution a new Request, which the first test proves by
    /// comparing session.Request with session.NewRequest().
    /// </summary>
    [Export(typeof(IRequest))]
    [InstancePerDependency]
    public class Request : IRequest
    {
        public Request(IClock clock) => Clock = clock;
        public IClock Clock { get; }
    }

    public class Session : ISession, IDisposable
    {
        /// <summary>
        /// Each parameter needs a different relationship from the container: a direct service, a
        /// factory delegate, a deferred value, a collection and an IFactory with a string argument.
        /// The collection is only required to be resolvable and is not stored.
        /// </summary>
        public Session(IRequest request, Func<IRequest> newRequest, Lazy<IClock> clock, IEnumerable<IRequest> all,
            IFactory<string, Named> named)
        {
            Request = request;
            NewRequest = newRequest;
            LazyClock = clock;
            // The "main" argument fills Named's string parameter while the container supplies
            // IClock, so the test can read "main" back from Named.Name.
            Named = named.Create("main");
        }

        public IRequest Request;
        public Func<IRequest> NewRequest;
        public Lazy<IClock> LazyClock;
        public Named Named;
        public bool IsDisposed;
        public void Dispose() => IsDisposed = true;
    }

    public class Named
    {
        public Named(string name, IClock clock) => Name = name;
        public string Name;
    }

    public class SessionModule : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
            // Per lifetime scope means each scope, the root included, holds its own Session and
            // disposes it with that scope.
            builder.RegisterInstancePerLifetimeScope<Session, ISession>();
            // AsSelf makes Named resolvable by its own type, which IFactory<string, Named> in
            // Session's constructor depends on.
            builder.RegisterInstancePerDependency<Named>().AsSelf();
        }
    }

    /// <summary>
    /// Each constructor needs the other, so resolving either one loops unless the container detects
    /// the cycle.
    /// </summary>
    public class ChickenA { public ChickenA(ChickenB b) { } }
    public class ChickenB { public ChickenB(ChickenA a) { } }
    /// <summary>
    /// NeedsSession is never registered and serves only to check how a missing registration is
    /// reported.
    /// </summary>
    public class NeedsSession { public NeedsSession(ISession session) { } }

    public class ContainerTests
    {
        /// <summary>
        /// register runs after the module, so a test's own registrations are added on top of the
        /// shared ones; null adds nothing.
        /// </summary>
        private static IContainer Build(Action<ContainerBuilder> register = null)
        {
            var builder = new ContainerBuilder
            {
                CompileTimeRegistrations = new ExportedTypesRegistrations(new[] { typeof(Clock), typeof(Request) })
            };
            builder.RegisterModule(new SessionModule());
            register?.Invoke(builder);
            return builder.Build();
        }

        [Fact]
        public void Module_and_exports_resolve_a_graph_with_each_lifetime_and_scopes_dispose_what_they_own()
        {
            var container = Build();
            var child = container.BeginLifetimeScope();

            var clock = (Clock) container.Resolve<IClock>();
            var session = (Session) child.Resolve<ISession>();

            Assert.Same(clock, child.Resolve<IClock>());
            Assert.Same(session, child.Resolve<ISession>());
            // The root is a lifetime scope too, so it gets a Session distinct from the child's.
            Assert.NotSame(session, container.Resolve<ISession>());
            Assert.NotSame(session.Request, session.NewRequest());
            Assert.Same(clock, session.Request.Clock);
            Assert.Same(clock, session.LazyClock.Value);
            Assert.Equal("main", session.Named.Name);

            // The child owns Session but not Clock, so disposing it disposes only Session.
            child.Dispose();
            Assert.True(session.IsDisposed);
            Assert.False(clock.IsDisposed);

            container.Dispose();
            Assert.True(clock.IsDisposed);
        }

        [Fact]
        public void Circular_dependency_is_reported()
        {
            var container = Build(b =>
            {
                b.RegisterSingleInstance<ChickenA>().AsSelf();
                b.RegisterSingleInstance<ChickenB>().AsSelf();
            });

            // The cycle error is wrapped. ResolvedTypesReversedSequence lists types innermost
            // first, so reversing it gives A, B, A: the path that closed the loop.
            var error = Assert.Throws<ResolutionSequenceException>(() => container.Resolve<ChickenA>());
            Assert.IsType<CircularDependencyException>(error.InnerException);
            Assert.Equal(new[] { typeof(ChickenA), typeof(ChickenB), typeof(ChickenA) },
                ((IEnumerable<Type>) error.ResolvedTypesReversedSequence).Reverse());
        }

        [Fact]
        public void Missing_registration_is_reported()
        {
            var container = Build();

            // A missing registration makes Resolve throw, while ResolveAll returns an empty
            // sequence and HasService returns false.
            Assert.Throws<EmptyRegistrationException>(() => container.Resolve<NeedsSession>());
            Assert.Empty(container.ResolveAll<NeedsSession>());
            Assert.False(container.HasService(typeof(NeedsSession)));
        }

        [Fact]
        public void Disposed_scope_refuses_to_resolve_and_disposes_its_children()
        {
            var container = Build();
            var child = container.BeginLifetimeScope();
            var grandChild = child.BeginLifetimeScope();

            // Disposing the middle scope also disposes its grandchild and blocks resolving and
            // nesting on it, but leaves the root usable.
            child.Dispose();

            Assert.True(grandChild.IsDisposed);
            Assert.Throws<LifetimeScopeDisposedException>(() => child.Resolve<IClock>());
            Assert.Throws<LifetimeScopeDisposedException>(() => child.BeginLifetimeScope());
            Assert.NotNull(container.Resolve<IClock>());
        }
    }
}
