namespace Mobile.LocalizedStrings
{
    /// <summary>The trade app's strings (watchlists, positions, history, alerts, transactions, bonuses).</summary>
    public static partial class MobileStrings
    {
        public static string Watchlist => "Watchlist";
        public static string Positions => "Positions";
        public static string History => "History";
        public static string PriceAlerts => "Price alerts";
        public static string Transactions => "Transactions";
        public static string Bonuses => "Bonuses";
        public static string DuplicatePopularMarketWatchlistDialogView_ThisWatchlistIsReadOnly => "This watchlist is read-only";
        public static string DuplicatePopularMarketWatchlistDialogView_NewWatchlistName => "New watchlist name";
        public static string DuplicatePopularMarketWatchlistDialogView_CopyItUnderANewNameToEditIt => "Copy it under a new name to edit it.";
        public static string Find_0 => "Find {0}";
        public static string Position => "Position";
        public static string Protection => "Protection";
        public static string ModifyPosition => "Modify position";
        public static string Details => "Details";
        public static string Chart => "Chart";
        public static string Pips => "Pips";
        public static string GrossPL => "Gross PL";
        public static string Swap => "Swap";
    }
}
