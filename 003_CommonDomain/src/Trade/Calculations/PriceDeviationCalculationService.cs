using Core.Container.Attributes;

namespace Common.Domain.Trade.Calculations
{
    /// <summary>The day's change of a price against the day's open: in price, in pips and in percent.</summary>
    [Export(InstanceKind.Singleton, typeof(IPriceDeviationCalculationService))]
    public class PriceDeviationCalculationService : IPriceDeviationCalculationService
    {
        public decimal CalculateAbsoluteDeviation(decimal bid, decimal dailyOpen) => bid - dailyOpen;

        public decimal CalculatePriceDeviationInPips(decimal bid, decimal dailyOpen, decimal pipSize) => pipSize == 0 ? 0 : (bid - dailyOpen) / pipSize;

        public decimal CalculatePriceDeviationInPercentage(decimal bid, decimal dailyOpen) => dailyOpen == 0 ? 0 : (bid - dailyOpen) / dailyOpen * 100;
    }
}
