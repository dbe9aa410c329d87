/*
 * Base for all targets: readiness status plus an Updated event.
 */
using System;
using Common.Domain.Application.Ready;

namespace Common.Domain.Trading.Signals
{
	public interface ITarget : IReadyStatusProviderExtended
	{
		event Action Updated;
	}
}
