/*
 * Extends closing by filter across all symbols with a searchable, per-symbol include list. The
 * symbol list groups the open positions by symbol name. It keeps each symbol's choice across
 * repository changes and shows only the names that match the search text. Any change of selection
 * calls back into the screen's Refresh, so the count and enabled state follow it. Repository
 * changes are snapshotted on the raising thread and applied to the list on the UI thread. The
 * base's symbol test is replaced by the list's selection, with unlisted names counting as
 * selected.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Common.Domain.Trading.Positions;
using Common.Domain.Trading.TradingQueue;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions
{
    public interface ISelectableSymbolViewModel
    {
        bool IsSelected { get; }
        string SymbolNameWithPositionsCount { get; }
        IMobileCommand ToggleSelectedCommand { get; }
    }

    public sealed class SelectableSymbolViewModel : NotifyPropertyChangedBase, ISelectableSymbolViewModel
    {
        /// <summary>
        /// Starts selected, so a newly listed symbol is included in the closing.
        /// </summary>
        private bool _isSelected = true;

        public SelectableSymbolViewModel(string symbolName, int positionsCount, System.Action changed)
        {
            SymbolName = symbolName;
            // The count is fixed when the row is created; a change in positions replaces the row
            // rather than updating it.
            SymbolNameWithPositionsCount = $"{symbolName} ({positionsCount})";
            // The selection flips before the owner is notified, so the owner's recount sees the
            // new state.
            ToggleSelectedCommand = new MobileCommand(() => { IsSelected = !IsSelected; changed(); });
        }

        public string SymbolName { get; }
        public string SymbolNameWithPositionsCount { get; }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        public IMobileCommand ToggleSelectedCommand { get; }
    }

    public interface ISymbolSearchViewModel : INotifyPropertyChanged
    {
        string SymbolSearchText { get; set; }
        string FindSymbolHint { get; }
        IUIThreadCollection<ISelectableSymbolViewModel> SelectableSymbolsList { get; }
        bool AreAllSymbolsSelected { get; }
        IMobileCommand ToggleAreAllSymbolsSelectedCommand { get; }
    }

    /// <summary>The symbols that have open positions, each of which can be taken out of the closing; the search text narrows the list shown.</summary>
    public sealed class SymbolSearchViewModel : NotifyPropertyChangedBase, ISymbolSearchViewModel
    {
        private readonly System.Action _changed;
        private readonly IBrokerSpecificStringsProvider _strings;
        /// <summary>
        /// Every symbol with positions, whether or not the search shows it; _list holds only the
        /// visible subset.
        /// </summary>
        private List<SelectableSymbolViewModel> _all = new List<SelectableSymbolViewModel>();
        private string _searchText;

        public SymbolSearchViewModel(IBrokerSpecificStringsProvider strings, System.Action changed)
        {
            _strings = strings;
            _changed = changed;
            ToggleAreAllSymbolsSelectedCommand = new MobileCommand(() =>
            {
                // If every symbol is selected, this deselects them all; otherwise it selects all
                // of them, including symbols the search currently hides.
                var select = !AreAllSymbolsSelected;
                foreach (var symbol in _all)
                    symbol.IsSelected = select;
                OnChanged();
            });
        }

        public string SymbolSearchText
        {
            get => _searchText;
            set
            {
                // The visible list is rebuilt only when the text actually changes.
                if (SetProperty(ref _searchText, value))
                    Filter();
            }
        }

        public string FindSymbolHint => string.Format(MobileStrings.Find_0, _strings.Symbol);
        public IUIThreadCollection<ISelectableSymbolViewModel> SelectableSymbolsList => _list;
        private readonly UIThreadCollection<ISelectableSymbolViewModel> _list = new UIThreadCollection<ISelectableSymbolViewModel>();
        /// <summary>
        /// Computed over all symbols, not just the visible ones; with no symbols at all it is true.
        /// </summary>
        public bool AreAllSymbolsSelected => _all.All(s => s.IsSelected);
        public IMobileCommand ToggleAreAllSymbolsSelectedCommand { get; }

        /// <summary>
        /// A name not in the list counts as selected, so positions that arrive before the list
        /// catches up are still included.
        /// </summary>
        public bool IsSelected(string symbolName) => _all.FirstOrDefault(s => s.SymbolName == symbolName)?.IsSelected ?? true;

        /// <summary>Keeps the choice made for symbols that still have positions.</summary>
        public void SetSymbols(IEnumerable<IPosition> positions)
        {
            // Each old choice is remembered by symbol name before the rows are rebuilt.
            var previous = _all.ToDictionary(s => s.SymbolName, s => s.IsSelected);
            // Rows are grouped by symbol name and ordered by name; a name seen before keeps its
            // choice, and a new name starts selected. Example: old {A: off}, new positions in A
            // and B give A off and B on.
            _all = positions.GroupBy(p => p.Symbol?.Name).OrderBy(g => g.Key)
                            .Select(g => new SelectableSymbolViewModel(g.Key, g.Count(), OnChanged) { IsSelected = !previous.TryGetValue(g.Key ?? "", out var selected) || selected })
                            .ToList();
            // The list owner is not notified here; the screen's own repository subscription
            // handles its refresh.
            Filter();
        }

        private void OnChanged()
        {
            RaisePropertyChanged(nameof(AreAllSymbolsSelected));
            _changed();
        }

        private void Filter()
        {
            _list.Clear();
            // An empty or null search shows every symbol; otherwise it shows names containing the
            // text, ignoring case, with a null name treated as empty.
            foreach (var symbol in _all.Where(s => string.IsNullOrEmpty(_searchText) || (s.SymbolName ?? "").Contains(_searchText, System.StringComparison.OrdinalIgnoreCase)))
                _list.Add(symbol);
            // Raised because the same rows can be reached by a different path after a rebuild.
            RaisePropertyChanged(nameof(AreAllSymbolsSelected));
        }
    }

    public interface IExtendedCloseFilteredPositionsViewModel : ICloseFilteredPositionsViewModel
    {
        ISymbolSearchViewModel SymbolSearchViewModel { get; }
    }

    /// <summary>Closing by filter over all symbols, where the symbols to close can also be picked.</summary>
    [Export(typeof(ExtendedCloseFilteredPositionsViewModel), InstanceKind.PerDependency)]
    public class ExtendedCloseFilteredPositionsViewModel : CloseFilteredPositionsViewModel, IExtendedCloseFilteredPositionsViewModel
    {
        private readonly SymbolSearchViewModel _symbolSearch;
        private readonly IPositionRepository _positionRepository;

        public ExtendedCloseFilteredPositionsViewModel(IPositionRepository positionRepository, IClosePositionsService closePositionsService, INavigationService navigationService,
                                                       IBrokerSpecificStringsProvider strings, IUIThreadDispatcher uiThread)
            : base(null, positionRepository, closePositionsService, navigationService)
        {
            _positionRepository = positionRepository;
            // Refresh is the selection callback, so toggling a symbol updates the button count and
            // enabled state.
            _symbolSearch = new SymbolSearchViewModel(strings, Refresh);
            // The first fill runs synchronously, so the list is populated before the view binds.
            _symbolSearch.SetSymbols(positionRepository.Positions);
            // The positions are read where the repository raises; the symbol list the view lays out changes on the UI thread.
            positionRepository.Positions.Changed += () =>
            {
                // The list is copied here so the UI-thread update works from the positions as they
                // were when the event fired.
                var positions = _positionRepository.Positions.ToList();
                uiThread.ExecuteAsync(() => _symbolSearch.SetSymbols(positions));
            };
        }

        public override string AnalyticScreenId => "ExtendedCloseFilteredPositions";

        public ISymbolSearchViewModel SymbolSearchViewModel => _symbolSearch;

        /// <summary>
        /// A position matches when its symbol name is selected in the list; the side and P&amp;L
        /// filters of the base still apply.
        /// </summary>
        protected override bool MatchesSymbol(IPosition position) => _symbolSearch.IsSelected(position.Symbol?.Name);
    }
}
