/*
 * Converts a protection price into a profit or loss in pips relative to an entry price, and
 * returns zero when no protection price is set.
 */
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trade.Calculations;
using Common.Domain.Traders;
using Core.Container.Attributes;

namespace Common.Domain.Protection.ProtectionProfit
{
    [Export(InstanceKind.Singleton, typeof(IProtectionProfitService))]
    public class ProtectionProfitService : IProtectionProfitService
    {
        protected readonly IPipsCalculationService PipsCalculationService;

        public ProtectionProfitService(IPipsCalculationService pipsCalculationService)
        {
            PipsCalculationService = pipsCalculationService;
        }

        public decimal CalculatePips(
            double? protectionPrice, double entryPrice, TradeSide tradeSide, DigitsInfo digitsInfo)
        {
            var pipsInMatter = 0m;
            if (protectionPrice != null)
            {
                // The entry price goes through Quote so that the pip size comes from DigitsInfo.
                // The explicit double-to-decimal casts throw OverflowException for NaN, infinity
                // or values outside the decimal range.
                var quote = new Quote(digitsInfo, (decimal)entryPrice);
                pipsInMatter = PipsCalculationService.CalculateProfitInPips(tradeSide == TradeSide.Buy,
                    quote.Value, (decimal)protectionPrice.Value, quote.DigitsInfo.PipSize);
            }

            return pipsInMatter;
        }
    }
}
