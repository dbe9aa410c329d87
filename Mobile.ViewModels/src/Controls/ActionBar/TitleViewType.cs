namespace Mobile.ViewModels.Controls.ActionBar
{
    /// <summary>Which title the action bar shows: one view per value (a progress bar too while connecting).</summary>
    public enum TitleViewType
    {
        PlainText,
        TradingAccounts,
        SymbolSelector,
        Connecting,
        WaitingForNetwork
    }
}
