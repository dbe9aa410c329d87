/*
 * Full record of one deal. It covers sizes and volumes in several units, position and order links,
 * symbol, status, sides, prices and conversion rates, and commissions. It also holds the equity
 * range, close details and an order-book depth snapshot that can be attached after the deal
 * exists.
 */
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trade;
using Common.Domain.Trade.Calculations;
using Common.Domain.Traders;
using Common.Domain.Instrumentation;
using Common.Domain.PriceSnapshot;
using Common.Domain.Sizes;
using Common.Domain.Trading.Orders;
using System;
using System.Collections.Generic;

namespace Common.Domain.Deals
{
	public interface IDeal : IDomainObjectWithId, IDealProfit
	{
		/// <summary>
		/// Nullable here, unlike the non-null PositionOpenTime on IClosingLightDeal.
		/// </summary>
		DateTime? PositionOpenTime { get; }
		Size FilledSize { get; }
		Size OpeningSize { get; }
		Size RequestedSize { get; }
		long PositionId { get; }
		long OrderId { get; }
		decimal RequestedVolume { get; }
		decimal FilledVolume { get; }
		decimal ClosedVolume { get; }
		decimal? Stake { get; }
		Size ClosedSize { get; }
		decimal NetProfit { get; }
		string Label { get; }
		string Comment { get; }
		string Channel { get; }
		IReadOnlyCollection<AdditionalChannel> AdditionalChannels { get; }
		ISymbol Symbol { get; }
		DealStatus DealStatus { get; }
		TradeSide TradeSide { get; }
		DealType DealType { get; }
		PositionImpact? PositionImpact { get; }
		DateTime ExecutionTime { get; }
		DateTime CreateTime { get; }
		decimal? SpotRate { get; }
		/// <summary>
		/// A nullable Quote here, where IClosingLightDeal uses a plain nullable decimal for its
		/// execution price.
		/// </summary>
		Quote? ExecutionPrice { get; }
		decimal? EntryPrice { get; }
		decimal BaseToUsdConversionRate { get; }
		Commissions UnrealizedCommission { get; }
		decimal QuoteToDepositConversionRate { get; }
		decimal? Balance { get; }
		/// <summary>
		/// The opening side is always present, while the closing side is nullable and may be
		/// absent.
		/// </summary>
		TradeSide OpeningTradeSide { get; }
		TradeSide? ClosingTradeSide { get; }
		decimal? MinEquity { get; }
		decimal? MaxEquity { get; }
		decimal FilledUsdVolume { get; }
		decimal ClosedUsdVolume { get; }
		ILightClosePositionDetails ClosePositionDetails { get; }
		bool? IsMirroringCommissionInner { get; }
		decimal LotSize { get; }
		decimal? MarginRate { get; }
		IDepthSnapshot DepthSnapshot { get; }
		long? DepthSnapshotId { get; }

		/// <summary>
		/// Listeners on this event learn when a depth snapshot has been attached to the deal.
		/// </summary>
		event Action DepthSnapshotReceived;

		/// <summary>
		/// IDepthSnapshotService.ReceiveAndApplyDepthSnapshot takes a whole IDeal, which fits with
		/// attaching the snapshot through this method after the deal is created.
		/// </summary>
		void UpdateDepthSnapshot(IDepthSnapshot depthSnapshot);
	}
}
