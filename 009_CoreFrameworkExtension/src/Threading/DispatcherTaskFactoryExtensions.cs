using System;
using System.Threading;
using System.Threading.Tasks;

namespace Core.Framework.Extension.Threading
{
	/// <summary>
	/// Lets a dispatcher stand where a task scheduler goes: the work is queued on the dispatcher's thread.
	/// </summary>
	public static class DispatcherTaskFactoryExtensions
	{
		public static Task StartNew(this TaskFactory taskFactory, Action action, CancellationToken cancellationToken, TaskCreationOptions creationOptions, IDispatcher dispatcher)
		{
			return dispatcher.ExecuteAsync(action, DispatcherPriority.Normal, cancellationToken);
		}
	}
}
