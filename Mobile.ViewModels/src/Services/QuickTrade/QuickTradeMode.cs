namespace Mobile.ViewModels.Services.QuickTrade
{
    /// <summary>How a quick trade button sends its order: at the first tap or at a second tap.</summary>
    public enum QuickTradeMode
    {
        SingleTap,
        DoubleTap
    }
}
