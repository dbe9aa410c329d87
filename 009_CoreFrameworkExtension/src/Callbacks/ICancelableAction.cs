/*
 * Pairs an action with a cancellation token, exposing the action, a task and a run-unless-canceled
 * method.
 */
namespace Core.Framework.Extension.Callbacks
{
	using global::System;
	using global::System.Threading.Tasks;
	using global::System.Threading;

	public interface ICancelableActionFactory
	{
		ICancelableActionWithTask Create(Action action, CancellationToken cancellationToken);
	}

	public interface ICancelableActionWithTask
	{
		Task Task { get; }

		Action Action { get; }

		void ExecuteIfNotCanceled();
	}
}
