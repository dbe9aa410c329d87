/*
 * Builds the list of symbols an order screen can switch between: the given symbol first, then each
 * symbol of the current watchlist that resolves to a symbol model and has a different name. Each
 * entry gets a status view model from the factory when it yields a source. Every source and the
 * view model wrapping it are collected so that Dispose releases them together. The first entry
 * starts selected, and the setter raises SelectedSymbolChanged only on a real change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Symbols;
using Common.Domain.Symbols.SymbolStatus;
using Common.Domain.Watchlist;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Controls.SymbolSelector
{
    /// <summary>
    /// The symbols an order screen offers (the order's symbol first, then the current watchlist's)
    /// and the one chosen; SelectedSymbolChanged tells the screen to follow the choice.
    /// </summary>
    public sealed class SymbolSelectorViewModel : NotifyPropertyChangedBase, IDisposable
    {
        /// <summary>
        /// Holds each status source and the view model built on it, in creation order; Dispose
        /// releases everything kept here and nothing else.
        /// </summary>
        private readonly List<IDisposable> _statusSources = new List<IDisposable>();
        private ISymbolSelectorItemViewModel _selectedSymbol;

        public SymbolSelectorViewModel(ISymbol symbol, ICurrentWatchlistSymbolRepository watchlistSymbols,
                                       ISymbolStatusOptimizedValueSourceFactory symbolStatusFactory)
        {
            var symbols = new List<ISymbol> { symbol };
            // Watchlist entries without a symbol model are dropped, as is any entry with the order
            // symbol's name, so the order's symbol appears once, at index 0.
            if (watchlistSymbols != null)
                symbols.AddRange(watchlistSymbols.Items.Select(w => w.WatchlistSymbolItem?.TryGetSymbolModel())
                                                  .Where(s => s != null && s.Name != symbol.Name));
            Symbols = symbols.Select(s => (ISymbolSelectorItemViewModel)new SymbolSelectorItemViewModel(s, Status(s, symbolStatusFactory))).ToList();
            // Symbols always holds the order's symbol first, so index 0 exists even when the
            // watchlist is null or empty.
            _selectedSymbol = Symbols[0];
        }

        public IReadOnlyList<ISymbolSelectorItemViewModel> Symbols { get; }

        public ISymbolSelectorItemViewModel SelectedSymbol
        {
            get => _selectedSymbol;
            set
            {
                // Null is ignored, so the selection can't be cleared; the event fires only when
                // SetProperty reports that the value changed, and it carries the entry's symbol.
                if (value != null && SetProperty(ref _selectedSymbol, value))
                    SelectedSymbolChanged?.Invoke(value.Symbol);
            }
        }

        public event Action<ISymbol> SelectedSymbolChanged;

        /// <summary>
        /// With no factory, or a factory that yields no source, the entry gets a bare
        /// ValueViewModel and nothing is added for disposal.
        /// </summary>
        private IValueViewModel<ISymbolStatus> Status(ISymbol symbol, ISymbolStatusOptimizedValueSourceFactory factory)
        {
            var source = factory?.Create(symbol);
            if (source == null)
                return new ValueViewModel<ISymbolStatus>();
            _statusSources.Add(source);
            var viewModel = new ValueSourceViewModel<ISymbolStatus>(source);
            _statusSources.Add(viewModel);
            return viewModel;
        }

        public void Dispose() => _statusSources.ForEach(s => s.Dispose());
    }
}
