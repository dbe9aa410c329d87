/*
 * Creates deferred exchangers for a given from-asset or to-asset. Unlike
 * IDepositDeferExchangerFactory, each method also takes a trading account's info, which scopes the
 * exchanger to that trader.
 */
using Common.Domain.Account;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Exchangers.Defer;

namespace Common.Domain.Exchangers
{
    public interface IDepositDeferExchangerWrapperFactory
    {
        IDeferExchanger CreateExchangerForFromAsset(
            IAsset fromAsset,
            ITradingAccountInfo trader);

        IDeferExchanger CreateExchangerForToAsset(
            IAsset toAsset,
            ITradingAccountInfo trader);
    }
}
