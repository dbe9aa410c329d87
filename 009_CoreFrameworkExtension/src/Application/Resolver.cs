/*
 * Holds the single process-wide component context and resolves services through it, with a task
 * and an event that signal readiness. Initialize stores the context once, and LockInitialization
 * hands out handles that hold readiness back. Completion is attempted after Initialize and after
 * each handle is disposed, so readiness arrives only once the context is set and no lock is left.
 * The extension methods await InitializedTask and then queue work on the main-thread dispatcher
 * resolved from the same resolver.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Registration.ResolutionContext.Parameters;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;

namespace Core.Framework.Extension.Application
{
	/// <summary>
	/// The process-wide resolver over the application's component context. It counts as initialized once
	/// Initialize has run and every LockInitialization handle has been disposed.
	/// </summary>
	public sealed class Resolver : IResolver, IComponentContextResolver
	{
		public static readonly Resolver Instance = new Resolver();

		/// <summary>
		/// Continuations run asynchronously, so awaiting code never runs inside the call that
		/// completes initialization.
		/// </summary>
		private readonly TaskCompletionSource<object> _initialized = new TaskCompletionSource<object>(TaskCreationOptions.RunContinuationsAsynchronously);
		private IComponentContext _componentContext;
		private int _locks;

		public Task InitializedTask => _initialized.Task;

		public bool IsInitialized => _initialized.Task.IsCompleted;

		/// <summary>
		/// Raised once, at completion; handlers added afterwards are never called, so late callers
		/// should await InitializedTask instead.
		/// </summary>
		public event Action InitializedEvent;

		public IDisposable LockInitialization()
		{
			Interlocked.Increment(ref _locks);
			return new InitializationLock(this);
		}

		/// <summary>
		/// Throws when called a second time.
		/// </summary>
		public void Initialize(IComponentContext componentContext)
		{
			// Atomic set-if-null: of two concurrent calls, exactly one stores its context and the
			// other throws.
			if (Interlocked.CompareExchange(ref _componentContext, componentContext, null) != null)
				throw new InvalidOperationException("Resolver was already initialized");

			TryComplete();
		}

		public TService Resolve<TService>() => Context.Resolve<TService>();

		public TService Resolve<TService>(Parameter parameter) => Context.Resolve<TService>(parameter);

		public TService Resolve<TService>(params Parameter[] parameters) => Context.Resolve<TService>(parameters);

		public object Resolve(Type serviceType) => Context.Resolve(serviceType);

		public TService Create<TService>() => Context.Create<TService>();

		/// <summary>
		/// Resolve and Create throw until Initialize has run, but they work even while
		/// initialization locks are still held.
		/// </summary>
		private IComponentContext Context => _componentContext ?? throw new InvalidOperationException("Resolver is not initialized");

		private void TryComplete()
		{
			if (_componentContext == null || Volatile.Read(ref _locks) != 0)
				return;

			// TrySetResult succeeds only once, so the event fires once even when Initialize and
			// the last Dispose race.
			if (_initialized.TrySetResult(null))
				InitializedEvent?.Invoke();
		}

		private sealed class InitializationLock : IDisposable
		{
			private Resolver _owner;

			public InitializationLock(Resolver owner) => _owner = owner;

			public void Dispose()
			{
				// Clearing the owner makes a second Dispose a no-op, so one handle never
				// decrements the count twice.
				var owner = Interlocked.Exchange(ref _owner, null);
				if (owner == null)
					return;

				Interlocked.Decrement(ref owner._locks);
				owner.TryComplete();
			}
		}
	}

	public static class ResolverExtensions
	{
		public static void ExecuteInMainThreadWhenInitialized(this IResolver resolver, Action action) =>
			resolver.ExecuteInMainThreadWhenInitialized(action, PublicCancellationToken.None);

		/// <summary>
		/// Runs the action on the main thread once the resolver is initialized, unless the token is
		/// cancelled by then.
		/// </summary>
		public static async void ExecuteInMainThreadWhenInitialized(this IResolver resolver, Action action, IPublicCancellationToken cancellationToken)
		{
			await resolver.InitializedTask;

			if (!cancellationToken.IsCanceled)
				_ = resolver.Resolve<IMainThreadDispatcher>().ExecuteAsync(action, DispatcherPriority.Normal, cancellationToken);
		}

		public static async void ExecuteInMainThreadWhenInitialized(this IResolver resolver, Action action, CancellationToken cancellationToken)
		{
			await resolver.InitializedTask;

			if (!cancellationToken.IsCancellationRequested)
				_ = resolver.Resolve<IMainThreadDispatcher>().ExecuteAsync(action, DispatcherPriority.Normal, cancellationToken);
		}
	}
}
