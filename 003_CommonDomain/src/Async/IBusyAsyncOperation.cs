/*
 * An async operation with a busy flag; TryStartAsync returns a bool that reports whether it
 * started.
 */
using System;
using System.Threading.Tasks;

namespace Common.Domain.Async
{
	public interface IBusyAsyncOperation
	{
		bool IsBusy { get; }

		event Action IsBusyChanged;

		Task<bool> TryStartAsync();
	}
}
