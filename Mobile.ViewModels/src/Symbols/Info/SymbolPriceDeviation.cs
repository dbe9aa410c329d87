using Common.Domain.Symbols;

namespace Mobile.ViewModels.Symbols.Info
{
    /// <summary>A symbol's daily change (in percent or in pips) with the symbol's state, which greys it out.</summary>
    public interface ISymbolPriceDeviation
    {
        decimal? Value { get; }
        SymbolState SymbolState { get; }
    }

    public sealed class SymbolPriceDeviation : ISymbolPriceDeviation
    {
        public SymbolPriceDeviation(decimal? value, SymbolState symbolState)
        {
            Value = value;
            SymbolState = symbolState;
        }

        public decimal? Value { get; }
        public SymbolState SymbolState { get; }
    }
}
