namespace Mobile.ViewModels.Controls.ActionBar
{
    /// <summary>The state of the link to the trading server that the action bar shows.</summary>
    public enum ConnectionStatusType
    {
        Connected,
        NoInternetConnection,
        NoConnectionWithCTrader
    }

    /// <summary>What the action bar's title area shows.</summary>
    public enum TitleViewType
    {
        PlainText,
        SymbolSelector,
        TradingAccounts,
        Connecting,
        WaitingForNetwork
    }
}
