/*
 * Builds the new-order request for a limit, stop or stop-limit order and records the server's
 * acceptance of it. Validate rejects a bad size first and then a non-positive price. CreateRequest
 * maps the order type and puts the price into the field that type uses. It writes each protection
 * as a price or as a pip distance converted into relative units through ProtectionRequestFields,
 * which ModifyOrderCommand also uses. OnExecuted copies the order id, volume and price from the
 * execution event and raises OrderAccepted.
 */
using System;
using Common.Domain.Connection;
using Common.Domain.Protection;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trade;
using Common.Domain.Traders;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Protection;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Domain.Trading.Create
{
	/// <summary>
	/// A limit, stop or stop-limit order: the server keeps it until its price is crossed. The protections are
	/// prices (absolute) or distances in pips from the order's price (relative).
	/// </summary>
	public class CreatePendingOrderCommand : TradeCommandBase, ICreatePendingOrderCommand
	{
		public CreatePendingOrderCommand(IServerCommunicator communicator, string methodName, ISymbol symbol, Size size, decimal price,
			OrderType orderType, TradeSide tradeSide, OrderTriggerMethod? stopTriggerMethod, decimal? slippageInPips, DateTime? expirationDate,
			string label, string comment, IStopLoss stopLoss, TakeProfitProtection? takeProfitProtection)
			: base(communicator, symbol)
		{
			MethodName = methodName;
			Size = size;
			Price = price;
			OrderType = orderType;
			TradeSide = tradeSide;
			StopTriggerMethod = stopTriggerMethod;
			SlippageInPips = slippageInPips;
			ExpirationDate = expirationDate;
			Label = label;
			Comment = comment;
			StopLoss = stopLoss;
			TakeProfitProtection = takeProfitProtection;
		}

		public event OrderAcceptedEventHandler<ICreateOrderCommand> OrderAccepted;

		public long OrderId { get; set; }

		public string Channel => "Mobile";

		public Size Size { get; }

		public OrderType OrderType { get; }

		public TradeSide TradeSide { get; }

		public string MethodName { get; }

		public bool HasStopLoss => StopLoss != null;

		public bool HasTakeProfit => TakeProfitProtection != null;

		public decimal Price { get; }

		public Quote ExecutionPrice { get; private set; }

		public decimal ExecutedVolume { get; private set; }

		public DateTime? ExpirationDate { get; }

		public string Comment { get; }

		public string Label { get; }

		public decimal? SlippageInPips { get; }

		public OrderTriggerMethod? StopTriggerMethod { get; }

		public TakeProfitProtection? TakeProfitProtection { get; }

		public IStopLoss StopLoss { get; }

		/// <summary>
		/// A size error wins through ??; only with a valid size does a price of zero or below give
		/// TradeBadStops.
		/// </summary>
		protected override ErrorCode? Validate() => SizeValidation.Validate(Size) ?? (Price <= 0 ? Trading.ErrorCode.TradeBadStops : null);

		protected override object CreateRequest()
		{
			// Any order type other than Limit or Stop is sent as STOP_LIMIT.
			var request = new ProtoNewOrderReq
			{
				SymbolId = Symbol.Id,
				OrderType = OrderType == OrderType.Limit ? ProtoOrderType.LIMIT : OrderType == OrderType.Stop ? ProtoOrderType.STOP : ProtoOrderType.STOP_LIMIT,
				TradeSide = TradeSide.ToProto(),
				Volume = TradingProtoConverter.ToProtoVolume(Size.Volume),
				Method = MethodName ?? string.Empty,
				Channel = Channel,
				Label = Label ?? string.Empty,
				Comment = Comment ?? string.Empty
			};
			// A stop-limit order's price goes into StopPrice, the same field a stop order uses.
			if (OrderType == OrderType.Limit)
				request.LimitPrice = (double) Price;
			else
				request.StopPrice = (double) Price;
			if (StopTriggerMethod != null)
				request.StopTriggerMethod = StopTriggerMethod.Value.ToProto();
			var pipSize = Symbol.DigitsInfo?.PipSize ?? 1m;
			if (SlippageInPips != null)
				request.SlippageInPoints = (int) Math.Round(SlippageInPips.Value * pipSize * MarketOrderCommand.RelativeUnitsPerPrice);
			if (ExpirationDate != null)
				request.ExpirationTimestamp = TradingProtoConverter.ToTimestamp(ExpirationDate.Value);
			// Only an absolute stop loss fills StopLoss and only a relative one fills
			// RelativeStopLoss; the flags below are set for both.
			ProtectionRequestFields.SetStopLoss(StopLoss, pipSize, v => request.StopLoss = v, v => request.RelativeStopLoss = v);
			if (StopLoss != null)
			{
				request.TrailingStopLoss = StopLoss.IsTrailing;
				request.GuaranteedStopLoss = StopLoss.IsGuaranteed;
				request.StopLossTriggerMethod = StopLoss.TriggerMethod.ToProto();
			}
			ProtectionRequestFields.SetTakeProfit(TakeProfitProtection, pipSize, v => request.TakeProfit = v, v => request.RelativeTakeProfit = v);
			return request;
		}

		protected override void OnExecuted(ProtoExecutionEvent executionEvent)
		{
			// An event without an order leaves the command's properties as they were and raises
			// nothing.
			if (executionEvent.Order == null)
				return;
			OrderId = executionEvent.Order.OrderId;
			ExecutedVolume = TradingProtoConverter.FromProtoVolume(executionEvent.Order.ExecutedVolume);
			ExecutionPrice = new Quote(Symbol.DigitsInfo, (decimal) executionEvent.Order.ExecutionPrice);
			OrderAccepted?.Invoke(this);
		}
	}

	/// <summary>Writes a stop loss or take profit into an order request: a price, or a distance from the order's price.</summary>
	public static class ProtectionRequestFields
	{
		/// <summary>
		/// A stop loss of any other type, or null, writes nothing. Example: a relative stop of 20
		/// pips at a pip size of 0.0001 writes 200.
		/// </summary>
		public static void SetStopLoss(IStopLoss stopLoss, decimal pipSize, Action<double> setPrice, Action<long> setRelative)
		{
			if (stopLoss is AbsoluteStopLoss absolute)
				setPrice((double) absolute.Price);
			else if (stopLoss is RelativeStopLoss relative)
				setRelative((long) Math.Round(relative.Pips * pipSize * MarketOrderCommand.RelativeUnitsPerPrice));
		}

		/// <summary>
		/// IsRelative decides what Value means: a pip distance, converted like the stop loss, or an
		/// absolute price, written unchanged.
		/// </summary>
		public static void SetTakeProfit(TakeProfitProtection? takeProfit, decimal pipSize, Action<double> setPrice, Action<long> setRelative)
		{
			if (takeProfit == null)
				return;
			if (takeProfit.Value.IsRelative)
				setRelative((long) Math.Round(takeProfit.Value.Value * pipSize * MarketOrderCommand.RelativeUnitsPerPrice));
			else
				setPrice((double) takeProfit.Value.Value);
		}
	}
}
