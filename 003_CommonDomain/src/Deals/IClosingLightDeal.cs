/*
 * A reduced deal record for closing deals. It holds position and order ids, sizes, symbol, status,
 * side, type, times and prices, and the offsets it closed against. Profit data comes through
 * IDealProfit and INetProfitItem.
 */
using Common.Domain.Instrumentation;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Trade.Calculations;
using Common.Domain.Trade.TradeStatistics;
using Common.Domain.Traders;
using System;

namespace Common.Domain.Deals
{
	public interface IClosingLightDeal : IDomainObjectWithId, IDealProfit, INetProfitItem
	{
		DateTime PositionOpenTime { get; }
		IClosingDealOffset[] Offsets { get; }
		long PositionId { get; }
		long OrderId { get; }
		Size ClosedSize { get; }
		Size FilledSize { get; }
		Size OpeningSize { get; }
		string Label { get; }
		string Comment { get; }
		string Channel { get; }
		ISymbol Symbol { get; }
		DealStatus DealStatus { get; }
		TradeSide TradeSide { get; }
		DealType DealType { get; }
		/// <summary>
		/// Nullable, so a deal may carry no opening or closing impact.
		/// </summary>
		PositionImpact? PositionImpact { get; }
		DateTime ExecutionTime { get; }
		DateTime CreateTime { get; }
		/// <summary>
		/// EntryPrice, Balance and ExecutionPrice are nullable and may be absent, so read them with
		/// a null check.
		/// </summary>
		decimal? EntryPrice { get; }
		decimal? Balance { get; }
		decimal? ExecutionPrice { get; }
		decimal BaseToUsdConversionRate { get; }
	}
}
