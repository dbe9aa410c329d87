namespace Mobile.ViewModels.Symbols.Trade
{
    /// <summary>The favourite (watchlist) button of a symbol's trade screen.</summary>
    public enum FavoriteButtonStatus
    {
        Hidden,
        NotSupported,
        Enabled
    }

    /// <summary>The status button of a symbol's trade screen: waiting for a refresh, or refreshed.</summary>
    public enum StatusButtonStatus
    {
        Hidden,
        Pending,
        Refreshed
    }
}
