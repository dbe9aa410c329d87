namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    /// <summary>Where the symbol overview shows the sentiments card: near the top or at the bottom.</summary>
    public enum SymbolSentimentVisibility
    {
        Top,
        Bottom
    }
}
