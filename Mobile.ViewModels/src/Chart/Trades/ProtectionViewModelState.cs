namespace Mobile.ViewModels.Chart.Trades
{
    /// <summary>
    /// What a trade's protection marker on the chart is doing: not set, set (which ones), being
    /// dragged, expanded to its details, or in error.
    /// </summary>
    public enum ProtectionViewModelState
    {
        NotSet,
        Active,
        TakeProfitIsSet,
        StopLossIsSet,
        TakeProfitAndStopLossIsSet,
        TrailingStopLoss,
        Expanded,
        Dragging,
        DraggingWithProtectionExceedsMarginTmp,
        Error
    }
}
