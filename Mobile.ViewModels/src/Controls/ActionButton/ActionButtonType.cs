namespace Mobile.ViewModels.Controls.ActionButton
{
    /// <summary>
    /// What the main screen's floating action button does (its icon follows it).
    /// </summary>
    public enum ActionButtonType
    {
        Close,
        SellMarket,
        SellLimit,
        BuyLimit,
        ContextMenu
    }
}
