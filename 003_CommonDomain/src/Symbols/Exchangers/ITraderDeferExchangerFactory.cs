/*
 * Creates a deferred exchanger between two assets without taking a trading account argument.
 */
using Common.Domain.Account;
using Common.Domain.Symbols.Exchangers.Defer;

namespace Common.Domain.Symbols.Exchangers {
	public interface ITraderDeferExchangerFactory {
		IDeferExchanger CreateExchanger(IAsset fromAsset, IAsset toAsset);
	}
}
