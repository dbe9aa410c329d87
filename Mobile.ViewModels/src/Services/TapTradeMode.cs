namespace Mobile.ViewModels.Services
{
    /// <summary>How the trade buttons trade: on a double tap, or at once on a single tap.</summary>
    public enum TapTradeMode
    {
        DoubleTap,
        Instant
    }
}
