/*
 * Fill details: symbol, side, position id, size, units, price and account. Take profit and stop
 * loss are nullable doubles, so either may be absent.
 */
using Common.Domain.CId.Account;
using Common.Domain.Traders;

namespace Common.Domain.Blotter.Events.Trade
{
	public interface IMarketOrderFilledEventInfo
	{
		string SymbolName { get; }

		TradeSide TradeSide { get; }

		double? TakeProfit { get; }

		double? StopLoss { get; }

		long PositionId { get; }

		IBlotterSize Size { get; }

		string MeasurementUnits { get; }

		double PositionPrice { get; }

		ICIdTraderAccount TraderAccount { get; }
	}
}
