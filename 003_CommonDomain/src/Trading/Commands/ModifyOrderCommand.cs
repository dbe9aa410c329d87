/*
 * Builds the amend request for an existing pending order and, when it is constructed, works out
 * which of the order's values the new ones change. CreateRequest sends the full new state every
 * time. The price goes to the limit field for limit orders and to the stop field otherwise.
 * Protections are written through ProtectionRequestFields, with the same pip-to-relative-unit
 * conversion that new orders use.
 */
using System;
using Common.Domain.Connection;
using Common.Domain.Protection;
using Common.Domain.Sizes;
using Common.Domain.Trade;
using Common.Domain.Trading.Create;
using Common.Domain.Trading.Modify;
using Common.Domain.Trading.Orders;
using Common.Domain.Trading.Protection;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Domain.Trading.Commands
{
	/// <summary>
	/// Amends a pending order: its price, size, expiry, trigger and protections. The request carries the order's whole
	/// new state; ModifiedFields tells which of the values differ from the order's.
	/// </summary>
	public class ModifyOrderCommand : TradeCommandBase, IModifyOrderCommand
	{
		private readonly IOrder _order;
		private readonly Size _size;
		private readonly OrderTriggerMethod? _stopTriggerMethod;
		private readonly decimal? _slippageInPips;

		public ModifyOrderCommand(IServerCommunicator communicator, IOrder order, decimal entryPrice, Size size, DateTime? expirationDate,
			OrderTriggerMethod? stopTriggerMethod, IStopLoss stopLoss, TakeProfitProtection? takeProfitProtection, decimal? slippageInPips)
			: base(communicator, order.Symbol)
		{
			_order = order;
			_size = size;
			_stopTriggerMethod = stopTriggerMethod;
			_slippageInPips = slippageInPips;
			Price = entryPrice;
			ExpirationDate = expirationDate;
			StopLoss = stopLoss;
			TakeProfitProtection = takeProfitProtection;
			// A stop loss that is not an AbsoluteStopLoss yields null in the price comparison, so
			// against an order with a stop price it counts as changed; the second test in each
			// pair flags a protection added or removed. Volume relies on the equality of Size.
			ModifiedFields = new ModifiedOrderFields(
				isStopLossChanged: (stopLoss as AbsoluteStopLoss)?.Price != order.StopLoss || (stopLoss == null) != (order.StopLoss == null),
				isTakeProfitChanged: takeProfitProtection?.Value != order.TakeProfit || (takeProfitProtection == null) != (order.TakeProfit == null),
				isEntryPriceChanged: entryPrice != order.EntryPrice,
				isExpirationDateChanged: expirationDate != order.ExpireDate,
				isVolumeChanged: !Equals(size, order.SubmittedSize));
		}

		public ModifiedOrderFields ModifiedFields { get; }

		public long OrderId => _order.Id;

		public decimal? Price { get; }

		public DateTime? ExpirationDate { get; }

		public TakeProfitProtection? TakeProfitProtection { get; }

		public IStopLoss StopLoss { get; }

		protected override ErrorCode? Validate() => SizeValidation.Validate(_size);

		protected override object CreateRequest()
		{
			var request = new ProtoAmendOrderReq
			{
				OrderId = _order.Id,
				Volume = TradingProtoConverter.ToProtoVolume(_size.Volume),
				Channel = "Mobile"
			};
			// Stop and stop-limit orders both carry their entry price in StopPrice; Price is set
			// from the non-nullable entryPrice, so Value is always present.
			if (_order.OrderType == OrderType.Limit)
				request.LimitPrice = (double) Price.Value;
			else
				request.StopPrice = (double) Price.Value;
			if (ExpirationDate != null)
				request.ExpirationTimestamp = TradingProtoConverter.ToTimestamp(ExpirationDate.Value);
			if (_stopTriggerMethod != null)
				request.StopTriggerMethod = _stopTriggerMethod.Value.ToProto();
			// Pip distances are turned into relative units as in MarketOrderCommand, with a pip
			// size of 1 when the symbol has no digits info.
			var pipSize = Symbol.DigitsInfo?.PipSize ?? 1m;
			if (_slippageInPips != null)
				request.SlippageInPoints = (int) Math.Round(_slippageInPips.Value * pipSize * MarketOrderCommand.RelativeUnitsPerPrice);
			ProtectionRequestFields.SetStopLoss(StopLoss, pipSize, v => request.StopLoss = v, v => request.RelativeStopLoss = v);
			// The flags are written for either kind of stop loss; with no stop loss none of the
			// stop-loss fields are set.
			if (StopLoss != null)
			{
				request.TrailingStopLoss = StopLoss.IsTrailing;
				request.GuaranteedStopLoss = StopLoss.IsGuaranteed;
				request.StopLossTriggerMethod = StopLoss.TriggerMethod.ToProto();
			}
			ProtectionRequestFields.SetTakeProfit(TakeProfitProtection, pipSize, v => request.TakeProfit = v, v => request.RelativeTakeProfit = v);
			return request;
		}
	}
}
