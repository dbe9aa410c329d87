namespace Mobile.ViewModels.Localization
{
    /// <summary>
    /// Texts whose wording depends on the broker (e.g. what a symbol is called), in the current culture.
    /// </summary>
    public interface IBrokerSpecificStringsProvider
    {
        string Symbol { get; }

        string Symbols { get; }

        string AllSymbols { get; }

        string SelectSymbol { get; }

        string AddSymbols { get; }

        string PipsInPlural { get; }

        string PositionProfitTitle { get; }

        string BalanceLine_GrossPnL { get; }
    }
}
