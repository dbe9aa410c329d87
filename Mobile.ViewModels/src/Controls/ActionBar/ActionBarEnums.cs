namespace Mobile.ViewModels.Controls.ActionBar
{
    /// <summary>The state of the link to the trading server that the action bar shows.</summary>
    public enum ConnectionStatusType
    {
        Connected,
        NoInternetConnection,
        NoConnectionWithCTrader
    }
}
