using System;
using Common.Domain.Blotter.Events;
using Common.Domain.Blotter.Events.Trade;
using Common.Domain.CId.Account;
using Common.Domain.Deals;
using Common.Domain.Symbols;
using Common.Domain.Trade;
using Common.Domain.Trading;
using Common.Domain.Transactions;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Domain.Blotter
{
	/// <summary>
	/// The blotter's trade items made from what the trading server reports: a filled order's deal opens a position
	/// (market or pending order filled) or closes one (closed by the user, a stop loss or a take profit); a rejected order;
	/// a position's changed stop loss or take profit; a deposit or a withdrawal.
	/// </summary>
	public static class TradeBlotterItems
	{
		/// <summary>
		/// The item of an execution event; null for the kinds the blotter does not show. A changed position's type tells
		/// which of its protections differ from before (the levels it had; when unknown, the ones it has now).
		/// </summary>
		public static IBlotterItem FromExecution(ProtoExecutionEvent execution, ISymbol symbol, ICIdTraderAccount account,
			(double? StopLoss, double? TakeProfit)? before = null)
		{
			var order = execution.Order;
			switch (execution.ExecutionType)
			{
				case ProtoExecutionType.ORDER_FILLED when execution.Deal != null:
					return FromDeal(execution.Deal, order, symbol, account);
				case ProtoExecutionType.ORDER_REJECTED when order?.TradeData != null:
					var size = new VolumeBlotterSize(TradingProtoConverter.FromProtoVolume(order.TradeData.Volume));
					var rejected = new OrderRejectedEventInfo(size, symbol.LotSize, symbol.Name, order.TradeData.TradeSide.ToDomain(), order.OrderType.ToDomain(),
						Protection(order.TakeProfit), Protection(order.StopLoss), order.OrderId, (decimal) order.ExecutionPrice, execution.ErrorCode, account);
					return new OrderRejectedBlotterItem(order.OrderId, DateTime.UtcNow, "OrderRejected", rejected);
				case ProtoExecutionType.ORDER_REPLACED when execution.Position?.TradeData != null:
					var position = execution.Position;
					var (stopLoss, takeProfit) = (Protection(position.StopLoss), Protection(position.TakeProfit));
					var stopLossChanged = before == null ? stopLoss != null : before.Value.StopLoss != stopLoss;
					var takeProfitChanged = before == null ? takeProfit != null : before.Value.TakeProfit != takeProfit;
					var type = stopLossChanged == takeProfitChanged ? PositionModifiedType.StopLossAndTakeProfit
						: stopLossChanged ? PositionModifiedType.StopLoss : PositionModifiedType.TakeProfit;
					var modified = new PositionModifiedEventInfo(type, new VolumeBlotterSize(TradingProtoConverter.FromProtoVolume(position.TradeData.Volume)), symbol.Name,
						position.TradeData.TradeSide.ToDomain(), takeProfit, stopLoss, position.PositionId, account);
					var time = position.UtcLastUpdateTimestamp > 0 ? TradingProtoConverter.ToUtcDateTime(position.UtcLastUpdateTimestamp) : DateTime.UtcNow;
					return new PositionModifiedBlotterItem((position.PositionId + "/" + time.Ticks).GetHashCode(), time, "PositionModified", modified);
				default:
					return null;
			}
		}

		/// <summary>A deposit or a withdrawal (the amount without its sign), in the account's currency.</summary>
		public static IBlotterItem FromBalanceChange(ProtoDepositWithdraw change, ICIdTraderAccount account)
		{
			var transaction = LazyTransactionRepository.ToTransaction(change);
			return transaction.Amount >= 0
				? new DepositBlotterItem(transaction.Id, transaction.TransactionTime, "Deposit", transaction.Amount, transaction.ExternalNote, transaction.Id,
					transaction.Balance, account)
				: (IBlotterItem) new WithdrawalBlotterItem(transaction.Id, transaction.TransactionTime, "Withdrawal", -transaction.Amount, transaction.ExternalNote,
					transaction.Id, transaction.Balance, account);
		}

		/// <summary>The item of a filled deal; the order (when known) tells a pending order and a stop loss or take profit apart.</summary>
		public static IBlotterItem FromDeal(ProtoDeal deal, ProtoOrder order, ISymbol symbol, ICIdTraderAccount account)
		{
			var time = TradingProtoConverter.ToUtcDateTime(deal.ExecutionTimestamp > 0 ? deal.ExecutionTimestamp : deal.CreateTimestamp);
			var size = new VolumeBlotterSize(TradingProtoConverter.FromProtoVolume(deal.FilledVolume > 0 ? deal.FilledVolume : deal.Volume));
			var side = deal.TradeSide.ToDomain();
			var close = deal.ClosePositionDetail;
			if (close != null)
			{
				var closed = new PositionClosedEventInfo(ClosedType(deal, order), deal.ExecutionPrice, IsMarket(order) ? DealType.Market : DealType.Limit, deal.DealId,
					size, symbol.Name, side, Protection(close.TakeProfit), Protection(close.StopLoss), deal.PositionId,
					close.NetProfit / (decimal) Math.Pow(10, close.MoneyDigits > 0 ? close.MoneyDigits : 2), symbol.MeasurementUnits, account);
				return new PositionClosedBlotterItem(deal.DealId, time, "PositionClosed", closed);
			}
			if (IsMarket(order))
				return new MarketOrderFilledBlotterItem(deal.DealId, time, "MarketOrderFilled", new MarketOrderFilledEventInfo(size, symbol.Name, side,
					Protection(order?.TakeProfit ?? 0), Protection(order?.StopLoss ?? 0), deal.PositionId, symbol.MeasurementUnits, deal.ExecutionPrice, account));
			return new PendingOrderFilledBlotterItem(deal.DealId, time, "PendingOrderFilled", new PendingOrderFilledEventInfo(size, symbol.Name, side,
				order.OrderType.ToDomain(), Protection(order.TakeProfit), Protection(order.StopLoss), order.OrderId, deal.PositionId, symbol.MeasurementUnits,
				deal.ExecutionPrice, account));
		}

		private static bool IsMarket(ProtoOrder order) => order == null || order.OrderType == ProtoOrderType.MARKET || order.OrderType == ProtoOrderType.MARKET_RANGE
			|| order.OrderType == ProtoOrderType.STOP_LOSS_TAKE_PROFIT;

		/// <summary>A protection order closes at its stop loss or its take profit, whichever its price is nearer.</summary>
		private static PositionClosedType ClosedType(ProtoDeal deal, ProtoOrder order)
		{
			if (order?.OrderType != ProtoOrderType.STOP_LOSS_TAKE_PROFIT)
				return PositionClosedType.Closed;
			var close = deal.ClosePositionDetail;
			if (close.StopLoss <= 0)
				return PositionClosedType.TakeProfit;
			if (close.TakeProfit <= 0)
				return PositionClosedType.StopLoss;
			return Math.Abs(deal.ExecutionPrice - close.StopLoss) <= Math.Abs(deal.ExecutionPrice - close.TakeProfit)
				? PositionClosedType.StopLoss : PositionClosedType.TakeProfit;
		}

		private static double? Protection(double price) => price > 0 ? price : (double?) null;
	}
}
