using System;
using System.Linq;
using Common.Domain.CId.Watchlist;
using Common.Domain.Watchlist;
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    /// <summary>Whether a symbol is in the watchlist being edited; toggling adds or removes it.</summary>
    public sealed class IncludableSymbolViewModel : NotifyPropertyChangedBase
    {
        private bool _isIncluded;

        public IncludableSymbolViewModel(string symbolName, bool isIncluded, Action<string, bool> included)
        {
            _isIncluded = isIncluded;
            ToggleIsIncludedCommand = new MobileCommand(() =>
            {
                IsIncluded = !IsIncluded;
                included(symbolName, IsIncluded);
            });
        }

        public bool IsIncluded
        {
            get => _isIncluded;
            set => SetProperty(ref _isIncluded, value);
        }

        public IMobileCommand ToggleIsIncludedCommand { get; }
    }

    public interface IEditWatchlistSymbolViewModel : IWatchlistSymbolViewModelBase
    {
        IncludableSymbolViewModel IncludableSymbolViewModel { get; }
    }

    public sealed class EditWatchlistSymbolViewModel : WatchlistSymbolViewModel, IEditWatchlistSymbolViewModel
    {
        public EditWatchlistSymbolViewModel(IWatchlistSymbolWrapper wrapper, WatchlistRowServices rowServices, Action<string, bool> included) : base(wrapper, rowServices)
        {
            IncludableSymbolViewModel = new IncludableSymbolViewModel(SymbolName, true, included);
        }

        public IncludableSymbolViewModel IncludableSymbolViewModel { get; }
    }

    public interface IEditWatchlistViewModel
    {
        IMobileCommand AddSymbolsCommand { get; }

        /// <summary>Moves the symbol at one row to another (a finished drag).</summary>
        void Move(int fromIndex, int toIndex);
    }

    /// <summary>
    /// Edits one of the user's watchlists: its symbols in order, each of which can be taken out (and put back)
    /// or dragged to another place; "add symbols" opens the symbol tree for this watchlist.
    /// </summary>
    [Export(typeof(EditWatchlistViewModel), InstanceKind.PerDependency)]
    public class EditWatchlistViewModel : NotifyPropertyChangedBase, INavigatableViewModel, IEditWatchlistViewModel, IDisposable
    {
        private readonly IDynamicWatchlistModel _watchlist;
        private readonly ICurrentWatchlistSymbolRepository _symbolRepository;
        private readonly IWatchlistManagerService _watchlistManagerService;
        private readonly WatchlistRowServices _rowServices;

        public EditWatchlistViewModel(IDynamicWatchlistModel watchlist, ICurrentWatchlistRepository currentWatchlistRepository, ICurrentWatchlistSymbolRepository symbolRepository,
                                      IWatchlistManagerService watchlistManagerService, WatchlistRowServices rowServices,
                                      Func<IWatchlistModel, FindAndAddSymbolTreeViewModel> findAndAddSymbolTreeViewModelFactory)
        {
            _watchlist = watchlist;
            _symbolRepository = symbolRepository;
            _watchlistManagerService = watchlistManagerService;
            _rowServices = rowServices;
            // The rows come from the current watchlist's symbols, so the edited one becomes the current one.
            if (currentWatchlistRepository.Current != watchlist)
                rowServices.MainThread.ExecuteAsync(() => currentWatchlistRepository.Current = watchlist);
            AddSymbolsCommand = new MobileCommand(() => rowServices.NavigationService.Navigate(findAndAddSymbolTreeViewModelFactory(watchlist)));
            _symbolRepository.Items.ItemsAdded += OnItemsAdded;
            foreach (var wrapper in _symbolRepository.Items)
                Items.Add(new EditWatchlistSymbolViewModel(wrapper, _rowServices, OnIncluded));
        }

        public string AnalyticScreenId => "EditWatchlist";

        public string Name => _watchlist.Name;

        public UIThreadCollection<EditWatchlistSymbolViewModel> Items { get; } = new UIThreadCollection<EditWatchlistSymbolViewModel>();

        public IMobileCommand AddSymbolsCommand { get; }

        public void Move(int fromIndex, int toIndex)
        {
            if (fromIndex == toIndex || fromIndex < 0 || toIndex < 0 || fromIndex >= Items.Count || toIndex >= Items.Count)
                return;
            var symbol = Items[fromIndex].SymbolName;
            var target = Items[toIndex].SymbolName;
            if (toIndex < fromIndex)
                _rowServices.MainThread.ExecuteAsync(() => _watchlistManagerService.MoveSymbolInWatchlistBefore(_watchlist, symbol, target));
            else
                _rowServices.MainThread.ExecuteAsync(() => _watchlistManagerService.MoveSymbolInWatchlistAfter(_watchlist, symbol, target));
            Items.Move(fromIndex, toIndex);
        }

        private void OnIncluded(string symbol, bool isIncluded)
        {
            if (isIncluded)
                _rowServices.MainThread.ExecuteAsync(() => _watchlistManagerService.AddSymbolToWatchlist(_watchlist, symbol));
            else
                _rowServices.MainThread.ExecuteAsync(() => _watchlistManagerService.RemoveSymbolFromWatchlist(_watchlist, symbol));
        }

        // Symbols added from the symbol tree show up as new rows; removed ones stay (unticked) until the screen closes.
        private void OnItemsAdded(System.Collections.Generic.IReadOnlyCollection<IWatchlistSymbolWrapper> added)
        {
            // Raised on the main thread; the list the view shows changes on the UI thread.
            foreach (var wrapper in added.Where(w => Items.All(i => i.Wrapper != w)))
            {
                var row = new EditWatchlistSymbolViewModel(wrapper, _rowServices, OnIncluded);
                _rowServices.UIThread.ExecuteAsync(() => Items.Add(row));
            }
        }

        public void Dispose()
        {
            _symbolRepository.Items.ItemsAdded -= OnItemsAdded;
            foreach (var item in Items)
                item.Dispose();
        }
    }
}
