/*
 * Places one asynchronous trade: side, symbol, size, optional stop-loss and take-profit prices,
 * and guaranteed-stop flag.
 */
using System.Threading.Tasks;
using Common.Domain.Symbols;
using Common.Domain.Sizes;
using Common.Domain.Traders;

namespace Common.Domain.Trading.Signals.Common
{
	public interface ITargetTradingService
	{
		Task TradeAsync(TradeSide tradeSide, ISymbol symbol, Size size, decimal? stopLossPrice, decimal? takeProfitPrice, bool isGuaranteedStopLoss, string methodName);
	}
}
