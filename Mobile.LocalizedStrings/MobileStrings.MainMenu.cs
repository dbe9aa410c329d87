namespace Mobile.LocalizedStrings
{
    /// <summary>Strings of the main menu (drawer) and the main screen's floating action button.</summary>
    public static partial class MobileStrings
    {
        public static string MainMenu_Accounts => "Accounts";
        public static string MainMenu_ReferAFriend => "Refer a friend";
        public static string MainMenu_Settings => "Settings";
        public static string MainMenu_TestTools => "Test tools";
        public static string MainMenu_SignOut => "Sign out";
        public static string ActionButton_NewOrder => "New order";
        public static string ActionButton_HistoryFilter => "Filter";
    }
}
