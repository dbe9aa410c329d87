namespace Mobile.ViewModels.Controls.Protection.StopLoss
{
    /// <summary>
    /// Whether a stop loss may be guaranteed: not on this symbol, at the trader's choice, or always (the symbol sets it).
    /// </summary>
    public enum GuaranteedStopLossState
    {
        Unavailable,
        Available,
        OnBySymbol
    }
}
