/*
 * Status of a symbol that combines trading permission with whether the market is open, plus
 * variants for one account; the numbers are explicit, 0 is Unknown and 12 is not assigned.
 */
namespace Common.Domain.Symbols {
	public enum SymbolState {
		Unknown = 0,
		Absent = 1,
		NotApplicable = 2,
		TradingEnabledAndMarketOpen = 3,
		TradingEnabledAndMarketClose = 4,
		FullyDisabled = 5,
		TradingDisabledWithPendingsExecution = 6,
		CloseOnlyAndMarketOpen = 7,
		CloseOnlyAndMarketClose = 8,
		ShortTradingDisabledAndMarketOpen = 9,
		ShortTradingDisabledAndMarketClose = 10,
		DisabledForLr = 11,
		FullyDisabledForAccount = 13,
		CloseOnlyForAccountAndMarketOpen = 14,
		CloseOnlyForAccountAndMarketClose = 15,
		CloseOnlyForAccountAndDisabledWithPendingsExecution = 16
	}
}
