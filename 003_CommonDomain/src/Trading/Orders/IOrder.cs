/*
 * Contract for one order: identity and last-update time from its base interfaces, three sizes
 * (submitted, current, executed), entry and execution prices, timing, and stop-loss and
 * take-profit data. Two refresh paths exist: UpdateFrom takes new data from another IOrder,
 * matched by the Updated event, and RecalculateValues refreshes derived values, matched by
 * Recalculated.
 */
using System;
using Common.Domain.Instrumentation;
using Common.Domain.Legacy;
using Common.Domain.Trade;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Traders;
using Common.Domain.Protection;
using Common.Domain.Trading.Protection;

namespace Common.Domain.Trading.Orders
{
	public interface IOrder : IDomainObjectWithId, IHasUtcLastUpdateTime
	{
		string TypeString { get; }
		decimal? Distance { get; }

		TradeCommand TradeCommand { get; }

		string Comment { get; }

		decimal? SlippageInPips { get; }

		bool IsPending { get; }

		ISymbol Symbol { get; }

		OrderStatus Status { get; }

		string Label { get; }

		Size SubmittedSize { get; }

		Size CurrentSize { get; }

		Size ExecutedSize { get; }

		decimal EntryPrice { get; }

		TradeSide TradeSide { get; }

		decimal? ExecutionPrice { get; }

		DateTime OpenTime { get; }

		DateTime? CloseTime { get; }

		OrderTimeInForce TimeInForce { get; }

		OrderType OrderType { get; }

		DateTime? ExpireDate { get; }

		/// <summary>
		/// Protection appears both in pips and as prices; each of these is nullable and may be
		/// absent.
		/// </summary>
		decimal? StopLossInPips { get;}

		decimal? TakeProfitInPips { get; }

		decimal? TakeProfit { get; }

		decimal? StopLoss { get; }

		ProtectionMode? ProtectionPriceMode { get; }

		bool IsStopLossTrailing { get; }

		/// <summary>
		/// Nullable, so code reading it must handle an order with no position id.
		/// </summary>
		long? PositionId { get; }

		string SymbolName { get; }

		OrderTriggerMethod? StopTriggerMethod { get; }

		OrderTriggerMethod? StopLossTriggerMethod { get; }

		bool IsGuaranteedStopLoss { get; }

		bool IsClosingOrder { get; }

		event Action Recalculated;

		event Action Updated;

		void UpdateFrom(IOrder other);

		void RecalculateValues();
	}
}
