/*
 * Declares the inputs that ISymbolStatusFactory turns into an ISymbolStatus: the market-open
 * state, trader rights and account flags, quote-received flags, and symbol settings.
 */
using Common.Domain.Traders;

namespace Common.Domain.Symbols.SymbolStatus
{
	public interface ISymbolStatusParams
	{
		bool? IsMarketOpen { get; }

		TraderAccessRights TraderAccessRights { get; }

		bool IsLimitedRiskAccount { get; }

		bool IgnoreTraderAccessRights { get; }

		bool IsAskReceived { get; }

		bool IsBidReceived { get; }

		bool IsSymbolShortSellingEnabled { get; }

		bool IsSymbolGuaranteedStopLossAllowed { get; }

		TradingMode SymbolTradingMode { get; }

		bool SymbolSubscribeForQuotes { get; }

		bool IsSymbolEnabled { get; }
	}
}
