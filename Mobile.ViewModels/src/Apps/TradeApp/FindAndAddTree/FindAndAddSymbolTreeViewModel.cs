/*
 * Builds the screen that ticks symbols into or out of a watchlist. The symbol repository feeds
 * Rebuild, which makes one row model per enabled symbol in sorting order and groups those rows
 * into asset classes and categories for the tree. Typing text swaps the tree for a flat list of
 * matches drawn from the same row models, so a tick shows in both. Ticks gather in _changes as
 * differences from the watchlist and survive rebuilds. Apply sends them to the watchlist manager.
 * Dispose must be called to detach from the repository's events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.CId.Watchlist;
using Common.Domain.Repositories;
using Common.Domain.Symbols;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.Groups;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.Apps.TradeApp.Watchlist.AddSymbols;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.FindAndAddTree
{
    public interface ILightSymbolViewModel
    {
        string Name { get; }
        string Description { get; }
        IncludableSymbolViewModel IncludableSymbolViewModel { get; }
        IMobileCommand SelectCommand { get; }
    }

    public sealed class LightSymbolViewModel : ILightSymbolViewModel
    {
        public LightSymbolViewModel(ILightSymbol symbol, bool isIncluded, Action<string, bool> included)
        {
            Symbol = symbol;
            // isIncluded is the starting tick; included is called back with the symbol's name and
            // new state on every toggle.
            IncludableSymbolViewModel = new IncludableSymbolViewModel(symbol.Name, isIncluded, included);
            // Picking the row's name area ticks or unticks the symbol like its check box.
            SelectCommand = IncludableSymbolViewModel.ToggleIsIncludedCommand;
        }

        public ILightSymbol Symbol { get; }
        public string Name => Symbol.Name;
        public string Description => Symbol.Description;
        public IncludableSymbolViewModel IncludableSymbolViewModel { get; }
        public IMobileCommand SelectCommand { get; }
    }

    public interface IFindAndAddSymbolTreeViewModel : INavigatableViewModel, System.ComponentModel.INotifyPropertyChanged
    {
        ExpandableTreeItems GroupedSymbols { get; }
        IUIThreadCollection<ILightSymbolViewModel> Symbols { get; }
        bool AreGroupedSymbolsVisible { get; }
        string FilterText { get; set; }
        string FindSymbolHint { get; }
        IMobileCommand ApplyCommand { get; }
        bool IsLoading { get; }
    }

    /// <summary>
    /// Picks the symbols of a watchlist from the tree of all enabled symbols (asset class, category, symbol), or
    /// from the symbols whose name or description holds the typed text; Apply writes the ticked and unticked
    /// symbols to the watchlist and goes back.
    /// </summary>
    [Export(typeof(FindAndAddSymbolTreeViewModel), InstanceKind.PerDependency)]
    public class FindAndAddSymbolTreeViewModel : NotifyPropertyChangedBase, IFindAndAddSymbolTreeViewModel, IDisposable
    {
        private readonly IDynamicWatchlistModel _watchlist;
        private readonly ILazyLightSymbolRepository _symbolRepository;
        private readonly IWatchlistManagerService _watchlistManagerService;
        private readonly INavigationService _navigationService;
        private readonly IBrokerSpecificStringsProvider _strings;
        private readonly IMainThreadDispatcher _mainThread;
        private readonly IUIThreadDispatcher _uiThread;
        /// <summary>
        /// Pending differences from the watchlist: symbol name to true for add, false for remove. A
        /// symbol is absent when its tick matches the watchlist.
        /// </summary>
        private readonly Dictionary<string, bool> _changes = new Dictionary<string, bool>();
        private readonly UIThreadCollection<ILightSymbolViewModel> _symbols = new UIThreadCollection<ILightSymbolViewModel>();
        /// <summary>
        /// Replaced on each Rebuild; Filter searches whichever list is current.
        /// </summary>
        private List<LightSymbolViewModel> _all = new List<LightSymbolViewModel>();
        private string _filterText;

        public FindAndAddSymbolTreeViewModel(IWatchlistModel watchlist, ILazyLightSymbolRepository symbolRepository, IWatchlistManagerService watchlistManagerService,
                                             INavigationService navigationService, IBrokerSpecificStringsProvider strings, IMainThreadDispatcher mainThread,
                                             IUIThreadDispatcher uiThread)
        {
            // The cast throws when the watchlist passed in is not a dynamic one, so only dynamic
            // watchlists can open this screen.
            _watchlist = (IDynamicWatchlistModel)watchlist;
            _symbolRepository = symbolRepository;
            _watchlistManagerService = watchlistManagerService;
            _navigationService = navigationService;
            _strings = strings;
            _mainThread = mainThread;
            _uiThread = uiThread;
            // Apply is enabled only once the repository is ready.
            ApplyCommand = new MobileCommand(Apply, () => !IsLoading);
            _symbolRepository.IsReadyChanged += OnReadyChanged;
            _symbolRepository.EnabledSymbols.Changed += Rebuild;
            // Rebuild runs straight away even if loading has not finished; the Changed event
            // rebuilds again once symbols arrive.
            _symbolRepository.LoadItemsIfNeeded();
            Rebuild();
        }

        public string AnalyticScreenId => "FindAndAddSymbolTree";

        public ExpandableTreeItems GroupedSymbols { get; } = new ExpandableTreeItems();

        public IUIThreadCollection<ILightSymbolViewModel> Symbols => _symbols;

        public bool AreGroupedSymbolsVisible => string.IsNullOrWhiteSpace(_filterText);

        public string FilterText
        {
            get => _filterText;
            set
            {
                // An unchanged value returns early, so the list is not refiltered.
                if (!SetProperty(ref _filterText, value))
                    return;
                RaisePropertyChanged(nameof(AreGroupedSymbolsVisible));
                Filter();
            }
        }

        /// <summary>
        /// Fills the localized hint with the broker's own word for a symbol.
        /// </summary>
        public string FindSymbolHint => string.Format(MobileStrings.Find_0, _strings.Symbol);

        public IMobileCommand ApplyCommand { get; }

        public bool IsLoading => !_symbolRepository.IsReady;

        private void OnReadyChanged()
        {
            RaisePropertyChanged(nameof(IsLoading));
            ((MobileCommand)ApplyCommand).RaiseCanExecuteChanged();
        }

        private void OnIncluded(string symbol, bool isIncluded)
        {
            // Ticking a symbol back returns it to how the watchlist has it, which needs no change.
            if (_changes.ContainsKey(symbol))
                _changes.Remove(symbol);
            else
                _changes[symbol] = isIncluded;
        }

        /// <summary>The symbols are read where the repository raises; the lists the view lays out change on the UI thread.</summary>
        private void Rebuild()
        {
            // A watchlist with no symbol list counts as empty, so every row starts unticked unless
            // a pending change says otherwise.
            var inWatchlist = new HashSet<string>(_watchlist.Symbols ?? Array.Empty<string>());
            _all = _symbolRepository.EnabledSymbols
                                    .OrderBy(s => s.SortingNumber)
                                    .Select(s => new LightSymbolViewModel(s, _changes.TryGetValue(s.Name, out var included) ? included : inWatchlist.Contains(s.Name), OnIncluded))
                                    .ToList();
            // GroupBy keeps the order in which keys first appear, so asset classes and their
            // categories follow their lowest-sorted symbol. Symbols without a category or asset
            // class share the group with the null key.
            var assetClasses = _all.GroupBy(s => s.Symbol.SymbolCategory?.AssetClass?.Id)
                                   .Select(byClass =>
                                   {
                                       // The first symbol of each group stands for its asset class
                                       // and category; all symbols in the group share the key's
                                       // Id.
                                       var first = byClass.First().Symbol.SymbolCategory;
                                       var assetClass = new AssetClassViewModel(first?.AssetClass);
                                       foreach (var byCategory in byClass.GroupBy(s => s.Symbol.SymbolCategory?.Id))
                                       {
                                           var category = new SymbolCategoryViewModel(byCategory.First().Symbol.SymbolCategory);
                                           foreach (var symbol in byCategory)
                                               category.Children.Add(symbol);
                                           assetClass.Children.Add(category);
                                       }
                                       return assetClass;
                                   }).ToList();
            _uiThread.ExecuteAsync(() =>
            {
                GroupedSymbols.SetRoots(assetClasses);
                Filter();
            });
        }

        private void Filter()
        {
            // Cleared on every call. When the tree is visible, the flat list stays empty.
            _symbols.Clear();
            if (AreGroupedSymbolsVisible)
                return;
            // Trimmed and matched case-insensitively anywhere in the name or description. For
            // example, "  usd " finds every symbol whose name or description holds "USD".
            var text = _filterText.Trim();
            foreach (var symbol in _all.Where(s => Contains(s.Name, text) || Contains(s.Description, text)))
                _symbols.Add(symbol);
        }

        /// <summary>
        /// A null name or description never matches.
        /// </summary>
        private static bool Contains(string value, string text) => value != null && value.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0;

        private void Apply()
        {
            // Copied and cleared before dispatch, so ticks made after Apply start a new set and do
            // not change the batch being sent.
            var changes = _changes.ToList();
            _changes.Clear();
            // The watchlists are the main thread's; the command runs on the UI thread.
            _mainThread.ExecuteAsync(() =>
            {
                foreach (var change in changes)
                {
                    if (change.Value)
                        _watchlistManagerService.AddSymbolToWatchlist(_watchlist, change.Key);
                    else
                        _watchlistManagerService.RemoveSymbolFromWatchlist(_watchlist, change.Key);
                }
            });
            // Goes back at once, without waiting for the watchlist changes on the main thread.
            _navigationService.GoBack();
        }

        public void Dispose()
        {
            _symbolRepository.IsReadyChanged -= OnReadyChanged;
            _symbolRepository.EnabledSymbols.Changed -= Rebuild;
        }
    }
}
