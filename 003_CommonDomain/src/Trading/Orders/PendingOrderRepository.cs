/*
 * Keeps the account's pending orders up to date on top of TraderItemsRepositoryBase; the overrides
 * supply the list request, the response filtering and the id lookups. Execution events then add
 * accepted orders, update amended ones in place, and remove filled, cancelled, expired or rejected
 * ones, each with its own event. Every order has a handler on its symbol's QuotesChanged that
 * recalculates it; the handler is stored by order id so OnRemoving can detach it. ToOrder is the
 * public conversion from the server's order report into the domain Order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Events.Simple;
using Common.Domain.Connection;
using Common.Domain.Extensions;
using Common.Domain.Legacy;
using Common.Domain.Symbols;
using Common.Domain.Trade;
using Common.Domain.Trade.Calculations;
using Common.Domain.Traders;
using Common.Domain.Trading.Protection;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Trading.Orders
{
	/// <summary>
	/// The signed-in account's pending orders (limit, stop, stop-limit): listed by the trading server, then placed,
	/// amended, filled, cancelled and expired by its execution events. Each order's distance follows its symbol's quotes.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IPendingOrderRepository))]
	public class PendingOrderRepository : TraderItemsRepositoryBase<IOrder, ProtoOrder>, IPendingOrderRepository
	{
		private readonly IPipsCalculationService _pipsCalculationService;
		private readonly SimpleEvent<OrderUpdatedEventArgs> _orderUpdatedEvent = new SimpleEvent<OrderUpdatedEventArgs>();
		/// <summary>
		/// Quote handlers keyed by order id, kept so the exact delegate can be detached when its
		/// order is removed.
		/// </summary>
		private readonly Dictionary<long, Action<QuoteType>> _quoteHandlers = new Dictionary<long, Action<QuoteType>>();

		public PendingOrderRepository(IServerCommunicator communicator, ISymbolRepository symbolRepository, Symbols.Quotes.IQuoteSubscriptionService quoteSubscriptionService, Symbols.Quotes.IQuotesUpdatingService quotesUpdatingService,
			IPipsCalculationService pipsCalculationService)
			: base(communicator, symbolRepository, quoteSubscriptionService, quotesUpdatingService)
		{
			_pipsCalculationService = pipsCalculationService;
			// ItemsChanged is raised on every change of the underlying collection.
			ItemsCollection.Changed += () => ItemsChanged.Raise();
		}

		public event Action<IOrder> OrderCreated;
		public event Action<OrderCancelledEventArgs> OrderCancelled;
		public event Action<OrderFilledEventArgs> OrderFilled;
		public event Action<OrderErrorType, IOrder> OrderError;
		public event Action ItemsChanged;

		public ISimpleEvent<OrderUpdatedEventArgs> OrderUpdatedEvent => _orderUpdatedEvent;

		protected override object CreateListRequest() =>
			new ProtoPendingOrderListReq { TraderId = TraderId, FromTimestamp = 0, ToTimestamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() };

		/// <summary>
		/// Non-pending orders in the list are dropped, and a missing or different response gives
		/// none.
		/// </summary>
		protected override IEnumerable<ProtoOrder> ListOf(object response) =>
			((response as ProtoPendingOrderListRes)?.Order ?? new List<ProtoOrder>()).Where(IsPending);

		protected override long SymbolIdOf(ProtoOrder proto) => proto.TradeData.SymbolId;

		protected override long IdOf(ProtoOrder proto) => proto.OrderId;

		protected override IOrder Create(ProtoOrder proto, ISymbol symbol)
		{
			var order = ToOrder(_pipsCalculationService, proto, symbol);
			Action<QuoteType> onQuotes = _ => order.RecalculateValues();
			_quoteHandlers[order.Id] = onQuotes;
			symbol.QuotesChanged += onQuotes;
			return order;
		}

		protected override void OnRemoving(IOrder item)
		{
			// Dictionary.Remove with out gets and deletes the handler in one step; an order with
			// no stored handler is left alone.
			if (_quoteHandlers.Remove(item.Id, out var onQuotes))
				item.Symbol.QuotesChanged -= onQuotes;
		}

		protected override void OnExecutionEvent(ProtoExecutionEvent executionEvent)
		{
			var proto = executionEvent.Order;
			// Events without an order, or without its trade data, are ignored, since every branch
			// below reads the trade data.
			if (proto == null || proto.TradeData == null)
				return;
			var order = Find(proto.OrderId);
			switch (executionEvent.ExecutionType)
			{
				// An accepted order that is already held is ignored; a new one is handed with
				// OrderCreated to AddWhenSymbolKnown.
				case ProtoExecutionType.ORDER_ACCEPTED when IsPending(proto):
					if (order == null)
						AddWhenSymbolKnown(proto, OrderCreated);
					break;
				// The held order object is kept and takes the values of a freshly converted copy,
				// so existing references to it stay valid.
				case ProtoExecutionType.ORDER_REPLACED when order != null:
					order.UpdateFrom(ToOrder(_pipsCalculationService, proto, order.Symbol));
					_orderUpdatedEvent.Raise(new OrderUpdatedEventArgs(order, OrderUpdateType.Update));
					break;
				// Every case except acceptance requires a held order, so events for unknown orders
				// fall through without action.
				case ProtoExecutionType.ORDER_FILLED when order != null:
					Remove(order);
					OrderFilled.Raise(new OrderFilledEventArgs(order, false));
					break;
				case ProtoExecutionType.ORDER_CANCELLED when order != null:
				// Cancelled, expired and rejected share one removal and differ only in the reason
				// passed to OrderCancelled.
				case ProtoExecutionType.ORDER_EXPIRED when order != null:
				case ProtoExecutionType.ORDER_REJECTED when order != null:
					Remove(order);
					OrderCancelled.Raise(new OrderCancelledEventArgs(order,
						executionEvent.ExecutionType == ProtoExecutionType.ORDER_CANCELLED ? PendingOrderCancellationReason.Cancelled
						: executionEvent.ExecutionType == ProtoExecutionType.ORDER_EXPIRED ? PendingOrderCancellationReason.Expired
						: PendingOrderCancellationReason.Rejected));
					break;
			}
		}

		private static bool IsPending(ProtoOrder proto) =>
			proto.OrderType.ToDomain().IsPending(proto.OrderStatus.ToDomain());

		/// <summary>The domain order of the server's report (a pending order: nothing executed yet).</summary>
		public static Order ToOrder(IPipsCalculationService pipsCalculationService, ProtoOrder proto, ISymbol symbol)
		{
			var side = proto.TradeData.TradeSide.ToDomain();
			var type = proto.OrderType.ToDomain();
			// Limit orders keep their price in LimitPrice; stop and stop-limit orders keep it in
			// StopPrice.
			var price = (decimal) (type == OrderType.Limit ? proto.LimitPrice : proto.StopPrice);
			var pipSize = symbol.DigitsInfo?.PipSize ?? 1m;
			// Reverses the request conversion: 200 relative units at a pip size of 0.0001 is 200 /
			// 100000 / 0.0001 = 20 pips; zero or below means unset.
			decimal? Relative(long value) => value > 0 ? value / MarketOrderCommandUnits / pipSize : (decimal?) null;
			// The command number is a base of 2, 4 or 6 by order type, plus 1 for a sell: a sell
			// stop order gives 5.
			var command = (TradeCommand) ((type == OrderType.Limit ? 2 : type == OrderType.Stop ? 4 : 6) + (side == TradeSide.Sell ? 1 : 0));
			// Absolute protections are read only when present and above zero. Slippage is
			// converted back to pips like the relative protections. An expiry makes the time in
			// force GTD, and no expiry makes it GTC. A missing update time falls back to now. The
			// stop trigger is set only for non-limit orders, and the stop-loss trigger only when
			// some stop loss exists.
			return new Order(pipsCalculationService, proto.OrderId, null, symbol, null, TradingProtoConverter.FromProtoVolume(proto.TradeData.Volume),
				proto.TradeData.Stake > 0 ? TradingProtoConverter.FromProtoVolume(proto.TradeData.Stake) : (decimal?) null,
				TradingProtoConverter.ToUtcDateTime(proto.TradeData.OpenTimestamp), price, null,
				proto.ShouldSerializeTakeProfit() && proto.TakeProfit > 0 ? (decimal) proto.TakeProfit : (decimal?) null,
				proto.ShouldSerializeStopLoss() && proto.StopLoss > 0 ? (decimal) proto.StopLoss : (decimal?) null,
				Relative(proto.RelativeTakeProfit), Relative(proto.RelativeStopLoss), command, side, type,
				proto.ExpirationTimestamp > 0 ? TradingProtoConverter.ToUtcDateTime(proto.ExpirationTimestamp) : (DateTime?) null,
				proto.TradeData.Label, proto.OrderStatus.ToDomain(),
				proto.UtcLastUpdateTimestamp > 0 ? TradingProtoConverter.ToUtcDateTime(proto.UtcLastUpdateTimestamp) : DateTime.UtcNow, null,
				proto.TradeData.Comment, proto.SlippageInPoints > 0 ? proto.SlippageInPoints / MarketOrderCommandUnits / pipSize : (decimal?) null,
				proto.ExpirationTimestamp > 0 ? OrderTimeInForce.GTD : OrderTimeInForce.GTC, proto.ClosingOrder, proto.TrailingStopLoss,
				type == OrderType.Limit ? (OrderTriggerMethod?) null : proto.StopTriggerMethod.ToDomain(),
				proto.ShouldSerializeStopLoss() || proto.RelativeStopLoss > 0 ? proto.StopLossTriggerMethod.ToDomain() : (OrderTriggerMethod?) null,
				proto.TradeData.GuaranteedStopLoss);
		}

		private const decimal MarketOrderCommandUnits = Commands.MarketOrderCommand.RelativeUnitsPerPrice;
	}
}
