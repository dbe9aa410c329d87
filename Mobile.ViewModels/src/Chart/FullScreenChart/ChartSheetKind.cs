namespace Mobile.ViewModels.Chart.FullScreenChart
{
    /// <summary>
    /// The sheet (bottom panel) the full-screen chart shows. A tool of the main tools panel and the sheet it opens are
    /// one kind under two names: the tools panel names the tool's (Periods, PlotTypes, Indicators, DrawingTools,
    /// Settings), the sheet view the sheet's (FramePeriod, PlotType, Indicator, Drawings, Options).
    /// </summary>
    public enum ChartSheetKind
    {
        None,
        FramePeriod,
        Periods = FramePeriod,
        PlotType,
        PlotTypes = PlotType,
        Options,
        Settings = Options,
        Indicator,
        Indicators = Indicator,
        Drawings,
        DrawingTools = Drawings,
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
