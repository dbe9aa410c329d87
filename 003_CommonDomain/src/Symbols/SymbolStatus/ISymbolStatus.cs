/*
 * Declares a symbol's read-only trading status: state, icon, a nullable market-open flag, and
 * yes-or-no permission checks for orders.
 */
using Common.Domain.Traders;

namespace Common.Domain.Symbols.SymbolStatus
{
	public interface ISymbolStatus
	{
		SymbolState SymbolState { get; }
		SymbolStatusIcon SymbolStatusIcon { get; }

		bool? IsMarketOpen { get; }

		bool IsPendingOrderCancelAllowed { get; }

		bool IsPendingOrderModificationAllowed { get; }
		bool IsMarketOrderCloseAllowed { get; }
		/// <summary>
		/// These checks take a trade side, so their answers may differ between Buy and Sell.
		/// </summary>
		bool IsMarketOrderModificationAllowed(TradeSide tradeSide);
		bool IsMarketOrderReverseAllowed(TradeSide tradeSide);
		bool IsMarketOrderCreationAllowed(TradeSide tradeSide);
		bool IsPendingOrderCreationAllowed(TradeSide tradeSide);
	}
}
