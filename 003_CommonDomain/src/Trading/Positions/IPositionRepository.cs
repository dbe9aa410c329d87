/*
 * Position store for a context watcher, with lifecycle events: list received, position opened,
 * closed in general or by stop loss or take profit with the quote, and preview positions added.
 * GetPositionById looks a position up by id; GetOpenOrderId gives the opening order id, which is
 * nullable.
 */
using System;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;
using Common.Domain.Symbols.Quotes;
using Core.Framework.Extension;
using Common.Domain.Application.Events.Simple;
using System.Collections.Generic;
using Common.Domain.Application.Ready;

namespace Common.Domain.Trading.Positions
{
	public interface IPositionRepository : IRepositoryForContextWatcher<IPosition>
	{
		IRepositoryItems<IPosition> Positions { get; }

		ISimpleEvent<PositionUpdatedArgs> PositionUpdatedEvent { get; }

		event Action PositionsListReceived;

		event Action<IPosition> PositionOpened;

		event Action<IPosition, Quote> PositionClosedByStopLoss;

		event Action<IPosition, Quote> PositionClosedByTakeProfit;

		event Action<PositionClosedArgs> PositionClosed;

		event Action<IReadOnlyCollection<IPosition>> PreviewPositionsAdded;

		long? GetOpenOrderId(IPosition position);

		IPosition GetPositionById(long id);
	}
}
