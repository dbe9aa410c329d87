namespace Common.Domain.Trade.Calculations
{
    /// <summary>
    /// Both sides' margins added, for example 100 and 40 give 140.
    /// </summary>
    public class SumMarginCalculationStrategy : IMarginPerSymbolCalculationStrategy
    {
        public decimal Calculate(decimal sellMargin, decimal buyMargin)
        {
            return sellMargin + buyMargin;
        }
    }
}
