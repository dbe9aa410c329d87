namespace Mobile.ViewModels.Base.TabToolbarItems
{
    /// <summary>
    /// What a toolbar item of a tab stands for; the views pick its icon by it.
    /// </summary>
    public enum TabToolbarItemKind
    {
        NewPosition,
        NewChart,
        Total30,
        Total31,
        Quotes,
        AccountInformation,
        Media,
        Alerts,
        YaccountInformation,
        OrdersPlus,
        InformationPlus,
        Settings,
        TouchProtection,
        Profile,
        MarketWatch,
        MarketWatchLorrorix,
        MarketWatchLorrorix2,
        OpenChart,
        GuruAssistant
    }
}
