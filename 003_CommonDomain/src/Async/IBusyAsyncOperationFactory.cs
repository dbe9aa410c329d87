/*
 * Wraps a task-producing function in a busy-tracked operation.
 */
using System;
using System.Threading.Tasks;

namespace Common.Domain.Async
{
	public interface IBusyAsyncOperationFactory
	{
		IBusyAsyncOperation Create(Func<Task> createTaskFunction);
	}
}
