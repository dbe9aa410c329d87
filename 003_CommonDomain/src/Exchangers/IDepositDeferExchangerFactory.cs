/*
 * Creates deferred exchangers between the deposit asset and another asset, in either direction.
 * The two named methods fix the direction, while CreateExchanger takes the direction as an
 * ExchangeDirection argument.
 */
using Common.Domain.Account;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Exchangers.Defer;

namespace Common.Domain.Exchangers
{
    public interface IDepositDeferExchangerFactory
    {
        IDeferExchanger CreateExchangerFromDepositAssetTo(IAsset toAsset);
        IDeferExchanger CreateExchangerToDepositAssetFrom(IAsset fromAsset);
        IDeferExchanger CreateExchanger(IAsset asset, ExchangeDirection exchangeDirection);
    }
}
