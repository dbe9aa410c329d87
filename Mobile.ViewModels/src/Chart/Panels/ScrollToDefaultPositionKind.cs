namespace Mobile.ViewModels.Chart.Panels
{
    /// <summary>What the chart's scroll-back button does: nothing, scroll to the latest bar, or to the top.</summary>
    public enum ScrollToDefaultPositionKind
    {
        NoAction,
        ScrollToCurrentPosition,
        Top
    }
}
