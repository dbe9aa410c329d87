/*
 * Holds one trading position as the server reports it, plus the close price, pips and profits
 * computed for it from quotes. The constructor and Update(ProtoPosition) read the server message
 * through Take. Money fields arrive as integers and are scaled by 10 to the power of MoneyDigits.
 * Update(IPosition) copies from another position instead. UpdateCalculatedValues takes the
 * computed values. Each path reports changes through the Updated event and the UpdatedEvent
 * listeners, or through the profit, spot and recalculated events.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Application.Events;
using Common.Domain.Deals;
using Common.Domain.Listeners;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Exchangers.Defer;
using Common.Domain.Trade;
using Common.Domain.Trade.Calculations;
using Common.Domain.Traders;
using Common.Domain.Trading.Protection;
using Core.Connection.Protobuf.Server.Common;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Trading.Positions
{
	/// <summary>
	/// A position as the trading server reports it (ProtoPosition), with the prices, pips and profits that the
	/// position repository works out from the symbol's quotes.
	/// </summary>
	public class Position : IPosition
	{
		/// <summary>
		/// Listeners here are notified in RaiseUpdated, right after the Updated event.
		/// </summary>
		private readonly Event<IUpdatedEventListener> _updatedEvent = new Event<IUpdatedEventListener>();
		/// <summary>
		/// A single profits object that is refreshed in place by UpdateFrom, so Profits always
		/// returns the same instance.
		/// </summary>
		private readonly PositionProfits _profits = new PositionProfits();

		public Position(ProtoPosition position, ISymbol symbol)
		{
			Symbol = symbol;
			Id = position.PositionId;
			// The pip position is 0 when the symbol has no digits info; it is set once and not
			// changed by later updates.
			SymbolPipPosition = symbol.DigitsInfo?.PipPosition ?? 0;
			Take(position);
		}

		public event Action ProfitChanged;
		public event Action<IPosition> Updated;
		public event Action<IPosition> Recalculated;
		public event Action SpotPriceChanged;

		public IEvent<IUpdatedEventListener> UpdatedEvent => _updatedEvent;
		public long Id { get; }
		public ISymbol Symbol { get; }
		public string SymbolName => Symbol.Name;
		public TradeSide TradeSide { get; private set; }
		public decimal Volume { get; private set; }
		public decimal? Stake { get; private set; }
		/// <summary>
		/// A reported stake wins over volume. Otherwise the size is the volume measured in the
		/// symbol's lot size.
		/// </summary>
		public Size Size => Stake != null ? Size.FromStake(Stake.Value) : Size.FromVolume(Volume, Symbol.LotSize);
		/// <summary>
		/// Example: a volume of 250000 with a lot size of 100000 gives a quantity of 2.5. A lot
		/// size of zero or less returns the raw volume, which avoids dividing by zero.
		/// </summary>
		public decimal Quantity => Symbol.LotSize > 0 ? Volume / Symbol.LotSize : Volume;
		public decimal EntryPrice { get; private set; }
		public decimal? EstimatedClosePrice { get; private set; }
		public decimal? Pips { get; private set; }
		public decimal Swap { get; private set; }
		public Commissions Commissions { get; private set; }
		public int SymbolPipPosition { get; }
		public bool IsInvestment => false;
		public decimal PnlConversionFeeRate { get; private set; }
		public IPositionProfits Profits => _profits;
		/// <summary>No exchanger: profits are taken in the symbol's quote asset (see PositionProfitsCalculationService).</summary>
		public IDeferExchanger DeferExchanger => null;
		public decimal UsedMargin { get; private set; }
		public ProfitSign NetProfitSign => Sign(_profits.NetProfit);
		public string Channel { get; private set; }
		public List<AdditionalChannel> AdditionalChannel { get; } = new List<AdditionalChannel>();
		public string Label { get; private set; }
		public string Comment { get; private set; }
		public DateTime OpenTime { get; private set; }
		public DateTime? CloseTime { get; private set; }
		public PositionStatus Status { get; private set; }
		public decimal? TakeProfit { get; private set; }
		public decimal? StopLoss { get; private set; }
		public bool IsStopLossTrailing { get; private set; }
		public OrderTriggerMethod? StopLossTriggerMethod { get; private set; }
		public bool IsGuaranteedStopLoss { get; private set; }
		public DateTime UtcLastUpdateTime { get; private set; }

		private void Take(ProtoPosition position)
		{
			// Money values are integers in units of 10^-MoneyDigits, and 2 digits is assumed when
			// the field is zero. Example: a swap of -1234 with 2 digits becomes -12.34.
			var money = (decimal) Math.Pow(10, position.MoneyDigits == 0 ? 2 : position.MoneyDigits);
			TradeSide = position.TradeData.TradeSide.ToDomain();
			Volume = TradingProtoConverter.FromProtoVolume(position.TradeData.Volume);
			// A stake of zero or less means the position has no stake.
			Stake = position.TradeData.Stake > 0 ? TradingProtoConverter.FromProtoVolume(position.TradeData.Stake) : (decimal?) null;
			EntryPrice = (decimal) position.Price;
			Swap = position.Swap / money;
			Commissions = new Commissions(position.Commission / money, position.IntroducingBrokerCommission / money, position.MirroringCommission / money, null);
			PnlConversionFeeRate = position.PnlConversionFeeRate;
			UsedMargin = position.UsedMargin / money;
			Channel = position.TradeData.Channel;
			Label = position.TradeData.Label;
			Comment = position.TradeData.Comment;
			OpenTime = TradingProtoConverter.ToUtcDateTime(position.TradeData.OpenTimestamp);
			CloseTime = position.TradeData.CloseTimestamp > 0 ? TradingProtoConverter.ToUtcDateTime(position.TradeData.CloseTimestamp) : (DateTime?) null;
			Status = position.PositionStatus == ProtoPositionStatus.POSITION_STATUS_CLOSED ? PositionStatus.Closed : PositionStatus.Open;
			// A stop loss counts only when the field is present in the message and positive. Zero
			// or an absent field gives null, and the same rule applies to take profit.
			StopLoss = position.ShouldSerializeStopLoss() && position.StopLoss > 0 ? (decimal) position.StopLoss : (decimal?) null;
			TakeProfit = position.ShouldSerializeTakeProfit() && position.TakeProfit > 0 ? (decimal) position.TakeProfit : (decimal?) null;
			IsStopLossTrailing = position.TrailingStopLoss;
			IsGuaranteedStopLoss = position.GuaranteedStopLoss;
			// A trigger method is kept only alongside a stop loss.
			StopLossTriggerMethod = StopLoss != null ? position.StopLossTriggerMethod.ToDomain() : (OrderTriggerMethod?) null;
			// When the server sends no update timestamp, the time of this call is used instead.
			UtcLastUpdateTime = position.UtcLastUpdateTimestamp > 0 ? TradingProtoConverter.ToUtcDateTime(position.UtcLastUpdateTimestamp) : DateTime.UtcNow;
		}

		/// <summary>Takes a newer report of this position; returns the fields that changed.</summary>
		public PositionUpdatedFieldsEnum Update(ProtoPosition position)
		{
			// Snapshot of the five fields that are compared after Take overwrites them.
			var before = (TradeSide, Volume, StopLoss, TakeProfit, EntryPrice);
			Take(position);
			var changed = PositionUpdatedFieldsEnum.None;
			if (before.TradeSide != TradeSide) changed |= PositionUpdatedFieldsEnum.TradeSide;
			if (before.Volume != Volume) changed |= PositionUpdatedFieldsEnum.Volume;
			if (before.StopLoss != StopLoss) changed |= PositionUpdatedFieldsEnum.StopLoss;
			if (before.TakeProfit != TakeProfit) changed |= PositionUpdatedFieldsEnum.TakeProfit;
			if (before.EntryPrice != EntryPrice) changed |= PositionUpdatedFieldsEnum.EntryPrice;
			// Update is raised on every server report, even when none of the five fields changed.
			RaiseUpdated();
			return changed;
		}

		/// <summary>
		/// Copies state from another position, comparing before copying so the change flags see the
		/// old values. Channel, Label, Comment, OpenTime and PnlConversionFeeRate are not copied.
		/// </summary>
		public PositionUpdatedFieldsEnum Update(IPosition position)
		{
			var changed = PositionUpdatedFieldsEnum.None;
			if (TradeSide != position.TradeSide) changed |= PositionUpdatedFieldsEnum.TradeSide;
			if (Volume != position.Volume) changed |= PositionUpdatedFieldsEnum.Volume;
			if (StopLoss != position.StopLoss) changed |= PositionUpdatedFieldsEnum.StopLoss;
			if (TakeProfit != position.TakeProfit) changed |= PositionUpdatedFieldsEnum.TakeProfit;
			if (EntryPrice != position.EntryPrice) changed |= PositionUpdatedFieldsEnum.EntryPrice;
			TradeSide = position.TradeSide;
			Volume = position.Volume;
			Stake = position.Stake;
			StopLoss = position.StopLoss;
			TakeProfit = position.TakeProfit;
			EntryPrice = position.EntryPrice;
			Swap = position.Swap;
			Commissions = position.Commissions;
			UsedMargin = position.UsedMargin;
			IsStopLossTrailing = position.IsStopLossTrailing;
			IsGuaranteedStopLoss = position.IsGuaranteedStopLoss;
			StopLossTriggerMethod = position.StopLossTriggerMethod;
			Status = position.Status;
			CloseTime = position.CloseTime;
			UtcLastUpdateTime = position.UtcLastUpdateTime;
			// Unlike the server-report overload, Update is raised only when one of the five
			// compared fields differs. The other copied fields change silently.
			if (changed != PositionUpdatedFieldsEnum.None)
				RaiseUpdated();
			return changed;
		}

		public void UpdateCalculatedValues(IPositionCalculatedValues positionCalculatedValues, IPositionProfits profits)
		{
			// Compared before the overwrite; after it the two values would always be equal.
			var spotChanged = EstimatedClosePrice != positionCalculatedValues.EstimatedClosePrice;
			EstimatedClosePrice = positionCalculatedValues.EstimatedClosePrice;
			Pips = positionCalculatedValues.Pips;
			// Profits are compared before UpdateFrom for the same reason. Only net and gross
			// profit decide whether ProfitChanged fires.
			var profitChanged = _profits.NetProfit != profits.NetProfit || _profits.GrossProfit != profits.GrossProfit;
			_profits.UpdateFrom(profits);
			if (spotChanged)
				SpotPriceChanged.Raise();
			if (profitChanged)
				ProfitChanged.Raise();
			// Recalculated fires on every call, after any spot and profit events.
			Recalculated.Raise(this);
		}

		public void UpdateTrailingStopLoss(decimal stopPrice)
		{
			StopLoss = stopPrice;
			RaiseUpdated();
		}

		public void UpdateUsedMargin(decimal usedMargin)
		{
			UsedMargin = usedMargin;
			RaiseUpdated();
		}

		private void RaiseUpdated()
		{
			Updated.Raise(this);
			_updatedEvent.ForEachListener(l => l.OnUpdated());
		}

		/// <summary>
		/// Null compares false both ways and so counts as Zero.
		/// </summary>
		private static ProfitSign Sign(decimal? value) => value > 0 ? ProfitSign.Positive : value < 0 ? ProfitSign.Negative : ProfitSign.Zero;

		public void Dispose()
		{
		}
	}

	/// <summary>A position's close price estimate and its distance from the entry in pips.</summary>
	public class PositionCalculatedValues : IPositionCalculatedValues
	{
		public PositionCalculatedValues(decimal? estimatedClosePrice, decimal? pips)
		{
			EstimatedClosePrice = estimatedClosePrice;
			Pips = pips;
		}

		public decimal? EstimatedClosePrice { get; }

		public decimal? Pips { get; }
	}
}
