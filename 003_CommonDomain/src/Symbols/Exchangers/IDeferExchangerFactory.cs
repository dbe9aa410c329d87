/*
 * Creates a deferred exchanger between two assets for a given trading account.
 */
using Common.Domain.Account;
using Common.Domain.Symbols.Exchangers.Defer;

namespace Common.Domain.Symbols.Exchangers {
	public interface IDeferExchangerFactory {
		IDeferExchanger CreateExchanger(IAsset fromAsset, IAsset toAsset, ITradingAccountInfo trader);
	}
}
