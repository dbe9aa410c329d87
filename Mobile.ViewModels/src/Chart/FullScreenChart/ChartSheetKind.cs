namespace Mobile.ViewModels.Chart.FullScreenChart
{
    /// <summary>The sheet (bottom panel) the full-screen chart shows.</summary>
    public enum ChartSheetKind
    {
        None,
        FramePeriod,
        Periods,
        PlotType,
        PlotTypes,
        Options,
        Settings,
        Indicators,
        Indicator,
        Drawings,
        DrawingTools,
        DrawingDetailsSheet,
        DrawingCoordinatesSheet,
        DrawingLevelsSheet,
        PriceTimeLevelsSheet,
        CreatePriceAlert,
        EditPriceAlert,
        TradingCentral,
        BbspNeutral,
        BbspLongShort
    }

    /// <summary>The tools panel the full-screen chart shows under the chart.</summary>
    public enum SelectedToolsPanel
    {
        Main,
        Crosshair,
        Drawing,
        Order,
        Position,
        PriceAlerts
    }
}
