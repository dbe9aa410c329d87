namespace Common.Domain.Symbols.Quotes
{
    /// <summary>How far a price moved from a reference (the daily open), in pips and in percent.</summary>
    public readonly struct PriceDeviation
    {
        public PriceDeviation(decimal priceDeviationInPips, decimal priceDeviationInPercentage)
        {
            PriceDeviationInPips = priceDeviationInPips;
            PriceDeviationInPercentage = priceDeviationInPercentage;
        }

        public decimal PriceDeviationInPips { get; }

        public decimal PriceDeviationInPercentage { get; }
    }
}
