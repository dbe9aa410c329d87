/*
 * Holds the process-wide component resolver and a task that completes once it is set. Initialize
 * throws if a resolver is already present. CleanUp clears the resolver and replaces the completion
 * source, so a later Initialize completes a fresh task.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Application;

namespace Common.Domain.Application
{
	public static class RootResolver
	{
		private static TaskCompletionSource<object> _initializedCompletionSource = new TaskCompletionSource<object>();

		public static IComponentContextResolver Instance;

		public static Task InitializedTask => _initializedCompletionSource.Task;

		public static void Initialize(IComponentContextResolver componentContextResolver)
		{
			if (Instance != null)
				throw new System.InvalidOperationException("Resolver was already set");

			Instance = componentContextResolver;
			_initializedCompletionSource.SetResult(null);
		}

		public static void CleanUp()
		{
			// Code awaiting the previous InitializedTask keeps that already-completed task; only
			// later reads see the new one.
			_initializedCompletionSource = new TaskCompletionSource<object>();
			Instance = null;
		}
	}
}
