/*
 * Adds a listener-object readiness event beside the base flag and its delegate event.
 */
using Common.Domain.Application.Events;

namespace Common.Domain.Application.Ready
{
	public interface IReadyStatusProvider : IReadyStatusProviderBase
	{
		IEvent<IIsReadyChangedListener> IsReadyChangedEvent { get; }
	}
}
