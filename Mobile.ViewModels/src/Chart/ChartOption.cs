using System;

namespace Mobile.ViewModels.Chart
{
    /// <summary>
    /// What a chart shows (a set of flags: bid and ask lines, grid, deals...) and the chart menu's entries.
    /// </summary>
    [Flags]
    public enum ChartOption
    {
        None = 0,
        BidAndAskAsLines = 1 << 0,
        BidAndAskAsCandles = 1 << 1,
        Grid = 1 << 2,
        WithGridLines = 1 << 3,
        Deals = 1 << 4,
        Target = 1 << 5,
        Alerts = 1 << 6,
        Indicators = 1 << 7,
        Drawings = 1 << 8,
        IndicatorsAndDrawings = 1 << 9,
        DataPanel = 1 << 10,
        QuickTrade = 1 << 11,
        DepthOfMarket = 1 << 12,
        ForexVolatility = 1 << 13,
        AutoTrading = 1 << 14,
        Education = 1 << 15,
        Orders = 1 << 16,
        PeriodSeparators = 1 << 17,
        TickVolume = 1 << 18,
        Vibration = 1 << 19,
        ManualDrawing = 1 << 20,
        IndicatorTitles = 1 << 21,
    }
}
