namespace Mobile.ViewModels.Base.Tabs
{
    /// <summary>Where a tab is shown: the trade app's own tabs (history over all symbols) or a symbol's screen.</summary>
    public enum TabsViewType
    {
        History,
        Symbol
    }
}
