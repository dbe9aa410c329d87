namespace Mobile.ViewModels.Services.Navigation
{
    /// <summary>The icon of a menu or test tools item; the views map it to an image.</summary>
    public enum MenuIconType
    {
        Accounts,
        Assets,
        ClosePositionsPreviousTrades,
        ClosePositionsTerminology,
        CopyPerformance,
        CopyProfile,
        CopyTroubleshooting,
        GiftsAndRewards,
        Help,
        HelpGettingStartedAsClient,
        HelpGettingStartedAsExpert,
        HelpGettingStartedAsPartner,
        HelpManual,
        HelpVideoTutorials,
        Invest,
        IpaLibrary,
        News,
        NewsCommunity,
        NewsEconomicCalendar,
        NewsTradingCentralMarketAnalysis,
        ReferAFriend,
        ReferAFriendActive,
        ReferAFriendCompleted,
        ReferAFriendPending,
        Settings,
        WhatsNew
    }
}
