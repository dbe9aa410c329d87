/*
 * Extends the create-order command with pending-order data: a trigger price, optional expiry,
 * comment, stop trigger method and protection, plus execution price and executed volume.
 */
using System;
using Common.Domain.Trading.Commands;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trading.Protection;
using Common.Domain.Protection;

namespace Common.Domain.Trading.Create
{
	public interface ICreatePendingOrderCommand : ICreateOrderCommand
	{
		decimal Price { get; }

		Quote ExecutionPrice { get; }

		decimal ExecutedVolume { get; }

		DateTime? ExpirationDate { get; }

		string Comment { get; }

		OrderTriggerMethod? StopTriggerMethod { get; }

		TakeProfitProtection? TakeProfitProtection { get; }

		IStopLoss StopLoss { get; }
	}
}
