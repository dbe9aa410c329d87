/*
 * Trade command that changes an existing order identified by OrderId; price, expiry and
 * take-profit protection are optional values here.
 */
using System;
using Common.Domain.Protection;
using Common.Domain.Trading.Modify;

namespace Common.Domain.Trading.Commands
{
	public interface IModifyOrderCommand : ITradeCommand
	{
		ModifiedOrderFields ModifiedFields { get; }

		long OrderId { get; }

		decimal? Price { get; }

		DateTime? ExpirationDate { get; }

		TakeProfitProtection? TakeProfitProtection { get; }

		IStopLoss StopLoss { get; }
	}
}
