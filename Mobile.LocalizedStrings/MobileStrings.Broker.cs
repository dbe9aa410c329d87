namespace Mobile.LocalizedStrings
{
    // The ids the broker-specific strings provider reads (what a broker calls its symbols and pips).
    public static partial class MobileStrings
    {
        public static string Symbols => "Symbols";
        public static string AllSymbols => "All symbols";
        public static string SelectSymbol => "Select symbol";
        public static string AddSymbols => "Add symbols";
        public static string PipsInPlural => "Pips";
        public static string PositionProfitTitle => "Net profit";
        public static string BalanceLine_GrossPnL => "Gross P&L";
    }
}
