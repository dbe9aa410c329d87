/*
 * Creates a nullable TakeProfitProtection from either an absolute or a relative take-profit value,
 * and either value may be null.
 */
using Common.Domain.Trading.Protection;

namespace Common.Domain.Protection
{
    public interface ITakeProfitProtectionFactory
    {
        TakeProfitProtection? CreateFromAbsoluteTakeProfit(decimal? absoluteTakeProfit);
        TakeProfitProtection? CreateFromRelativeTakeProfit(decimal? relativeTakeProfit);
    }
}
