/*
 * Fixed English texts for the trade app: tab titles, the read-only watchlist dialog, position
 * details, history sorting and date ranges, and the names of transaction and bonus kinds. All are
 * static properties of the shared partial class, so each returns the same literal on every read.
 */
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
        /// <summary>
        /// These three texts belong to one dialog, which offers to copy a read-only watchlist under
        /// a new name; the shared name prefix groups them.
        /// </summary>
        public static string DuplicatePopularMarketWatchlistDialogView_ThisWatchlistIsReadOnly => "This watchlist is read-only";
        public static string DuplicatePopularMarketWatchlistDialogView_NewWatchlistName => "New watchlist name";
        public static string DuplicatePopularMarketWatchlistDialogView_CopyItUnderANewNameToEditIt => "Copy it under a new name to edit it.";
        /// <summary>
        /// {0} is a composite-format placeholder that callers fill with string.Format; for example,
        /// formatting with "EURUSD" gives "Find EURUSD".
        /// </summary>
        public static string Find_0 => "Find {0}";
        public static string Position => "Position";
        public static string Protection => "Protection";
        public static string ModifyPosition => "Modify position";
        public static string Details => "Details";
        public static string Chart => "Chart";
        public static string Pips => "Pips";
        public static string GrossPL => "Gross PL";
        public static string Swap => "Swap";
        public static string Deposit => "Deposit";
        public static string Withdrawal => "Withdrawal";
        public static string Ascending => "Ascending";
        public static string Descending => "Descending";
        /// <summary>
        /// The ranges from Today to AllHistory widen step by step; CustomRange stands for a range
        /// the user picks.
        /// </summary>
        public static string Today => "Today";
        public static string Yesterday => "Yesterday";
        public static string CurrentWeek => "Current week";
        public static string CurrentMonth => "Current month";
        public static string PreviousMonth => "Previous month";
        public static string Last3Months => "Last 3 months";
        public static string Last6Months => "Last 6 months";
        public static string LastYear => "Last year";
        public static string AllHistory => "All history";
        public static string CustomRange => "Custom range";
        /// <summary>
        /// The four bonus texts name kinds of bonus transaction, apart from the plain Deposit and
        /// Withdrawal above.
        /// </summary>
        public static string BonusDeposit => "Bonus deposit";
        public static string BonusWithdrawal => "Bonus withdrawal";
        public static string BonusCompensation => "Bonus compensation";
        public static string BonusConverted => "Bonus converted";
        public static string SymbolRealizedPL => "Symbol realized PL";
        public static string Stake => "Stake";
    }
}
