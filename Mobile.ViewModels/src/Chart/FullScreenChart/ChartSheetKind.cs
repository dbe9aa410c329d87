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

    /// <summary>The tools panel the full-screen chart shows under the chart. None (the default) is no view model's
    /// value: the tools panel view starts at it, so the chart's first panel (Main) is shown and the others hidden.</summary>
    public enum SelectedToolsPanel
    {
        None,
        Main,
        Crosshair,
        Drawing,
        Order,
        Position,
        PriceAlerts
    }
}
