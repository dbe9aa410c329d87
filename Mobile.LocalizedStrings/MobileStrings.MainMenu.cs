namespace Mobile.LocalizedStrings
{
    /// <summary>Strings of the main menu (drawer), the main screen's floating action button and the stop loss trigger sides.</summary>
    public static partial class MobileStrings
    {
        public static string MainMenu_Accounts => "Accounts";
        public static string MainMenu_ReferAFriend => "Refer a friend";
        public static string MainMenu_Settings => "Settings";
        public static string MainMenu_TestTools => "Test tools";
        public static string ActionButton_NewOrder => "New order";
        public static string ActionButton_HistoryFilter => "Filter";
    }
}
