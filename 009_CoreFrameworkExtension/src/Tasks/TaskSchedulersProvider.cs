/*
 * Provides two task schedulers: the default thread-pool scheduler, and one that queues tasks on
 * the main-thread dispatcher so that a task started with MainThread runs on that dispatcher's
 * thread.
 */
using Core.Container.Attributes;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Framework.Extension.Threading;

namespace Core.Framework.Extension.Tasks
{
	[Export(InstanceKind.Singleton, typeof(ITaskSchedulersProvider))]
	public class TaskSchedulersProvider : ITaskSchedulersProvider
	{
		public TaskSchedulersProvider(IMainThreadDispatcher mainThreadDispatcher)
		{
			MainThread = new DispatcherTaskScheduler(mainThreadDispatcher);
		}

		public TaskScheduler ThreadPool => TaskScheduler.Default;

		public TaskScheduler MainThread { get; }

		/// <summary>
		/// Queues each task on the dispatcher; a task runs inline only on the dispatcher's thread.
		/// </summary>
		private sealed class DispatcherTaskScheduler : TaskScheduler
		{
			private readonly IDispatcher _dispatcher;

			public DispatcherTaskScheduler(IDispatcher dispatcher) => _dispatcher = dispatcher;

			protected override void QueueTask(Task task) => _dispatcher.ExecuteAsync(() => TryExecuteTask(task));

			/// <summary>
			/// A task runs inline only when the caller is already on the dispatcher's thread;
			/// anywhere else it stays queued.
			/// </summary>
			protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued) => _dispatcher.CheckAccess() && TryExecuteTask(task);

			/// <summary>
			/// Reports no queued tasks, because the dispatcher holds the queue.
			/// </summary>
			protected override IEnumerable<Task> GetScheduledTasks() => Enumerable.Empty<Task>();
		}
	}
}
