/*
 * Pairs a symbol with its status for the symbol selector. Title is read from the symbol's name on
 * every access, and ToString returns it, so anything that formats the item as text shows the
 * symbol name.
 */
using Common.Domain.Symbols;
using Common.Domain.Symbols.SymbolStatus;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Controls.SymbolSelector
{
    /// <summary>A symbol in the order screens' symbol selector.</summary>
    public interface ISymbolSelectorItemViewModel
    {
        ISymbol Symbol { get; }

        string Title { get; }

        IValueViewModel<ISymbolStatus> SymbolStatus { get; }
    }

    public sealed class SymbolSelectorItemViewModel : ISymbolSelectorItemViewModel
    {
        public SymbolSelectorItemViewModel(ISymbol symbol, IValueViewModel<ISymbolStatus> symbolStatus)
        {
            Symbol = symbol;
            SymbolStatus = symbolStatus;
        }

        public ISymbol Symbol { get; }

        /// <summary>
        /// Reads Symbol.Name directly, so the item must always be built with a non-null symbol.
        /// </summary>
        public string Title => Symbol.Name;

        public IValueViewModel<ISymbolStatus> SymbolStatus { get; }

        public override string ToString() => Title;
    }
}
