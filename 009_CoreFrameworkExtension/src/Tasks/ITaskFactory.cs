using Core.Container.Attributes;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Core.Framework.Extension.Tasks
{
	/// <summary>
	/// Starts tasks on a given scheduler; an interface so tests can run them inline.
	/// </summary>
	public interface ITaskFactory
	{
		Task<T> StartNew<T>(Func<T> function, CancellationToken cancellationToken, TaskScheduler scheduler);
		Task StartNew(Action action, CancellationToken cancellationToken, TaskScheduler scheduler);
	}

	public interface ITaskSchedulersProvider
	{
		TaskScheduler ThreadPool { get; }
		/// <summary>
		/// Runs continuations on the main (domain) thread.
		/// </summary>
		TaskScheduler MainThread { get; }
	}

	[Export(InstanceKind.Singleton, typeof(ITaskFactory))]
	public class TaskFactory : ITaskFactory
	{
		public Task<T> StartNew<T>(Func<T> function, CancellationToken cancellationToken, TaskScheduler scheduler) =>
			Task.Factory.StartNew(function, cancellationToken, TaskCreationOptions.None, scheduler);

		public Task StartNew(Action action, CancellationToken cancellationToken, TaskScheduler scheduler) =>
			Task.Factory.StartNew(action, cancellationToken, TaskCreationOptions.None, scheduler);
	}
}
