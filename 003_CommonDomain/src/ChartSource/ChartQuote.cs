namespace Common.Domain.ChartSource
{
    /// <summary>
    /// One tick of chart data; a side the tick did not carry is null.
    /// </summary>
    public readonly struct ChartQuote
    {
        public ChartQuote(double? bid, double? ask)
        {
            Bid = bid;
            Ask = ask;
        }

        public double? Bid { get; }

        public double? Ask { get; }
    }
}
