/*
 * Derives a price-direction sign for a protection order and detects whether a requested price
 * differs from its current one.
 */
using Common.Domain.Protection;
using Common.Domain.Traders;

namespace Common.Domain.Extensions
{
    public static class ProtectionExtensions
    {
        public static int GetDirectionCoefficient(this IProtection protection)
        {
            // Traced results: buy take-profit 1, sell take-profit -1, buy stop-loss -1, sell
            // stop-loss 1; any non-TakeProfit type counts as -1.
            int sideCoefficient = protection.TradeSide == TradeSide.Buy ? 1 : -1;
            int typeCoefficient = protection.ProtectionType == ProtectionType.TakeProfit ? 1 : -1;
            return checked(sideCoefficient * typeCoefficient);
        }

        public static bool HasProtectionPriceChanges(this IProtection protection, double? newPrice)
        {
            bool protectionExists = protection.ProtectionPrice != null;
            // A missing current price or a null newPrice counts as a change; otherwise newPrice is
            // cast to decimal and compared exactly.
            bool priceChanges = !(protectionExists && newPrice.HasValue && protection.ProtectionPrice.Value == (decimal)newPrice.Value);
            return priceChanges;
        }
    }
}
