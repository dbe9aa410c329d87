namespace Mobile.ViewModels.Chart.Trades
{
    /// <summary>The colour of a protection line on the chart, by its kind.</summary>
    public enum ProtectionColor
    {
        StopLoss,
        TakeProfit,
        TrailingStop,
        PartialClosingTakeProfit
    }
}
