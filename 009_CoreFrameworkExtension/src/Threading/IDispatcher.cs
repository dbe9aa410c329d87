using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Core.Framework.Extension.Threading
{
	/// <summary>
	/// Runs work on one thread, in priority order. A cancelled token drops work that has not started; the
	/// returned task is then cancelled.
	/// </summary>
	public interface IDispatcher
	{
		/// <summary>
		/// Whether the calling thread is the dispatcher's thread.
		/// </summary>
		bool CheckAccess();

		Task ExecuteAsync(Action action, DispatcherPriority priority = DispatcherPriority.Normal, IPublicCancellationToken privateCancellationToken = null);
		Task ExecuteAsync(Action action, DispatcherPriority priority, CancellationToken cancellationToken);
		Task ExecuteAsync(Func<Task> action, DispatcherPriority priority = DispatcherPriority.Normal, IPublicCancellationToken privateCancellationToken = null);
		Task<T> ExecuteAsync<T>(Func<T> func, DispatcherPriority priority = DispatcherPriority.Normal, IPublicCancellationToken privateCancellationToken = null);
		Task<T> ExecuteAsync<T>(Func<Task<T>> func, DispatcherPriority priority = DispatcherPriority.Normal, IPublicCancellationToken privateCancellationToken = null);

		/// <summary>
		/// Runs the action at once when called on the dispatcher's thread, else schedules it.
		/// </summary>
		void TryExecuteSyncOrSchedule(Action action, IPublicCancellationToken cancellationToken);
	}

	public interface IMainThreadDispatcher : IDispatcher
	{
	}

	public interface IUIThreadDispatcher : IDispatcher
	{
	}
}
