/*
 * A busy-tracked operation whose start takes an argument; the type is contravariant, so an
 * object-parameter instance fits a string-parameter slot.
 */
using System;
using System.Threading.Tasks;

namespace Common.Domain.Async
{
	public interface IBusyAsyncOperationWithParameter<in TParameter>
	{
		bool IsBusy { get; }

		event Action IsBusyChanged;

		Task<bool> TryStartAsync(TParameter parameter);
	}
}
