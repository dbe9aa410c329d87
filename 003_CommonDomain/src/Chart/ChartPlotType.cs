namespace Common.Domain.Chart
{
    /// <summary>
    /// How price data is drawn on the chart.
    /// </summary>
    public enum ChartPlotType
    {
        Bars,
        CandleSticks,
        Line,
        Dots,
        Area,
        // The names the plot type sheet uses.
        Candles = CandleSticks,
        Points = Dots
    }
}
