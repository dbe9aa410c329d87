/*
 * Ready-aware, disposable store of aggregated positions, with events for items added and removed.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.Repositories.Collections;

namespace Common.Domain.Trading.Positions.Aggregation
{
    public interface IAggregatedPositionRepository : IReadyStatusProvider, IDisposable
	{
		IRepositoryItems<IAggregatedPosition> Positions { get; }
		event Action ItemsAdded;
		event Action ItemsRemoved;
	}
}
