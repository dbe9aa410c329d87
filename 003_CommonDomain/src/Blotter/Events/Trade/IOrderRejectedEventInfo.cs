/*
 * Rejected-order details with a reject reason and order type. Price and LotSize are decimal, while
 * take profit and stop loss are nullable doubles, so mixing them needs an explicit conversion.
 */
using Common.Domain.CId.Account;
using Common.Domain.Trade;
using Common.Domain.Traders;

namespace Common.Domain.Blotter.Events.Trade
{
	public interface IOrderRejectedEventInfo
	{
		string SymbolName { get; }

		TradeSide TradeSide { get; }

		OrderType OrderType { get; }

		double? TakeProfit { get; }

		double? StopLoss { get; }

		long OrderId { get; }

		IBlotterSize Size { get; }

		decimal Price { get; }

		string RejectReason { get; }

		ICIdTraderAccount TraderAccount { get; }

		decimal LotSize { get; }
	}
}
