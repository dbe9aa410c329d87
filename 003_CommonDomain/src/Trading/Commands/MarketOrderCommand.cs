/*
 * Builds the new-order request for a market or market-range order and records what the server
 * reports once the order is executed. Validate checks the size through SizeValidation, which the
 * other order commands share. CreateRequest turns the fields into a ProtoNewOrderReq and converts
 * pip distances into relative units. OnExecuted copies the order id, volume, price and position id
 * out of the execution event before it raises OrderAccepted, so a handler finds them already set.
 */
using System;
using Common.Domain.Connection;
using Common.Domain.Protection;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trade;
using Common.Domain.Traders;
using Core.Connection.Protobuf.Server.Common;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Trading.Commands
{
	/// <summary>
	/// A market (or market range) order: a new position, or a change of the position named by PositionId. The
	/// server fills it at its current price; the protections are distances in pips from the fill price.
	/// </summary>
	public class MarketOrderCommand : TradeCommandBase, IMarketOrderCommand
	{
		/// <summary>Relative protections travel in 1/100000 of the price (the stand-in reads the same).</summary>
		public const decimal RelativeUnitsPerPrice = 100000m;

		/// <summary>
		/// A null slippage makes this a plain Market order; any value, even zero, makes it
		/// MarketRange and adds slippage fields to the request.
		/// </summary>
		private readonly decimal? _slippageInPips;
		/// <summary>
		/// Zero means a new position; any other id is copied into the request's PositionId.
		/// </summary>
		private readonly long _closedPositionId;

		public MarketOrderCommand(IServerCommunicator communicator, string methodName, ISymbol symbol, Size size, TradeSide tradeSide,
			RelativeStopLoss stopLoss, decimal? takeProfitProtection, decimal? slippageInPips = null, long positionId = 0)
			: base(communicator, symbol)
		{
			MethodName = methodName;
			Size = size;
			TradeSide = tradeSide;
			StopLoss = stopLoss;
			TakeProfitProtection = takeProfitProtection;
			_slippageInPips = slippageInPips;
			_closedPositionId = positionId;
		}

		public event OrderAcceptedEventHandler<ICreateOrderCommand> OrderAccepted;

		public long OrderId { get; set; }

		/// <summary>
		/// Every request built by this command is tagged with this channel.
		/// </summary>
		public string Channel => "Mobile";

		public Size Size { get; }

		public OrderType OrderType => _slippageInPips == null ? OrderType.Market : OrderType.MarketRange;

		public TradeSide TradeSide { get; }

		public string MethodName { get; }

		public bool HasStopLoss => StopLoss != null;

		public bool HasTakeProfit => TakeProfitProtection != null;

		public Quote ExecutionPrice { get; private set; }

		public decimal ExecutedVolume { get; private set; }

		public long PositionId { get; private set; }

		public string ExecutionTypeFromDoneEvent { get; private set; }

		public decimal? TakeProfitProtection { get; }

		public RelativeStopLoss StopLoss { get; }

		protected override ErrorCode? Validate() => SizeValidation.Validate(Size);

		protected override object CreateRequest()
		{
			var request = new ProtoNewOrderReq
			{
				SymbolId = Symbol.Id,
				OrderType = _slippageInPips == null ? ProtoOrderType.MARKET : ProtoOrderType.MARKET_RANGE,
				TradeSide = TradeSide.ToProto(),
				Volume = TradingProtoConverter.ToProtoVolume(Size.Volume),
				Method = MethodName ?? string.Empty,
				Channel = Channel
			};
			// Stake-sized orders send the stake as well as the volume; a volume-sized order leaves
			// Stake unset.
			if (Size.Kind == DomainSizeKind.Stake)
				request.Stake = TradingProtoConverter.ToProtoVolume(Size.Stake);
			if (_closedPositionId != 0)
				request.PositionId = _closedPositionId;
			// Pip distances become price distances by multiplying by the pip size; a symbol
			// without digits info falls back to 1, so the pip count is then used as a price
			// distance.
			var pipSize = Symbol.DigitsInfo?.PipSize ?? 1m;
			if (_slippageInPips != null)
			{
				// Example: 2 pips at a pip size of 0.0001 is 0.0002 in price, and times 100000
				// that gives 20 points; Math.Round on a decimal rounds halves to even, so 2.5
				// becomes 2.
				request.SlippageInPoints = (int) Math.Round(_slippageInPips.Value * pipSize * RelativeUnitsPerPrice);
				// A buy fills at the ask and a sell at the bid, so the base price is taken from
				// that side; with no current quote BaseSlippagePrice stays unset.
				var price = TradeSide == TradeSide.Buy ? Symbol.Ask : Symbol.Bid;
				if (price != null)
					request.BaseSlippagePrice = (double) price.Value.Value;
			}
			if (StopLoss != null)
			{
				// Same conversion as slippage: 15 pips at a pip size of 0.01 is 0.15 in price and
				// 15000 relative units.
				request.RelativeStopLoss = (long) Math.Round(StopLoss.Pips * pipSize * RelativeUnitsPerPrice);
				request.TrailingStopLoss = StopLoss.IsTrailing;
				request.GuaranteedStopLoss = StopLoss.IsGuaranteed;
				request.StopLossTriggerMethod = StopLoss.TriggerMethod.ToProto();
			}
			if (TakeProfitProtection != null)
				request.RelativeTakeProfit = (long) Math.Round(TakeProfitProtection.Value * pipSize * RelativeUnitsPerPrice);
			return request;
		}

		/// <summary>
		/// Order and Position may each be missing from the event, and then their properties keep
		/// their earlier values; the execution type is recorded in every case.
		/// </summary>
		protected override void OnExecuted(ProtoExecutionEvent executionEvent)
		{
			ExecutionTypeFromDoneEvent = executionEvent.ExecutionType.ToString();
			if (executionEvent.Order != null)
			{
				OrderId = executionEvent.Order.OrderId;
				ExecutedVolume = TradingProtoConverter.FromProtoVolume(executionEvent.Order.ExecutedVolume);
				ExecutionPrice = new Quote(Symbol.DigitsInfo, (decimal) executionEvent.Order.ExecutionPrice);
			}
			if (executionEvent.Position != null)
				PositionId = executionEvent.Position.PositionId;
			// Raised even when the event carried no order, unlike CreatePendingOrderCommand, which
			// returns early in that case.
			OrderAccepted?.Invoke(this);
		}
	}

	/// <summary>The size checks every new order makes before it is sent.</summary>
	public static class SizeValidation
	{
		/// <summary>TradeBadVolume for a missing or non-positive size, else null.</summary>
		public static ErrorCode? Validate(Size size) =>
			size == null || (size.Kind == DomainSizeKind.Stake ? size.Stake : size.Volume) <= 0 ? ErrorCode.TradeBadVolume : null;
	}
}
