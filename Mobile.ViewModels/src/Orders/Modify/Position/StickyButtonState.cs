namespace Mobile.ViewModels.Orders.Modify.Position
{
    /// <summary>How the sticky (bottom) button of an order or position screen shows: not at all, greyed, or in the side's colour.</summary>
    public enum StickyButtonState
    {
        Hidden,
        Disabled,
        Buy,
        Sell
    }
}
