/*
 * Builds a value source for a provider's minimum investment expressed in the currency of the
 * account chosen through the given ISelectedAccountProvider.
 */
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;

namespace Common.Domain.Copy.StrategyProviders.ValueSources
{
	public interface IMinInvestmentInCurrentTraderAccountCurrencyValueSourceFactory
	{
		IMinInvestmentInCurrentTraderAccountCurrencyValueSource Create(IStrategyProvider strategyProvider, ISelectedAccountProvider tradingAccountProvider);
	}
}
