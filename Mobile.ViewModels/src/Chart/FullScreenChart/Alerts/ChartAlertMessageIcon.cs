namespace Mobile.ViewModels.Chart.FullScreenChart.Alerts
{
    /// <summary>The icon of a message in the chart's alerts panel.</summary>
    public enum ChartAlertMessageIcon
    {
        Warning,
        NewBarCloseTime,
        PreviousBarCandlestick
    }
}
