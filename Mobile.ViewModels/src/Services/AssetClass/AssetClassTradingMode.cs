namespace Mobile.ViewModels.Services.AssetClass
{
    /// <summary>How the symbols of an asset class are traded: with the regular order screen or by quick trade.</summary>
    public enum AssetClassTradingMode
    {
        Regular,
        QuickTrade
    }
}
