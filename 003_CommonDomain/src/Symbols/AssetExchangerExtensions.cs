/*
 * Gets an exchange rate by converting an amount of 1 through the exchanger.
 */
using Common.Domain.Symbols.Exchangers;

namespace Common.Domain.Symbols
{
    public static class AssetExchangerExtensions
    {
        public static decimal GetExchangeRate(this IAssetExchanger exchanger)
        {
            return exchanger.Exchange(1);
        }
    }
}
