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
            AddSymbolsCommand = new MobileCommand(() => rowServices.NavigationService.Navigate(findAndAddSymbolTreeViewModelFactory(watchlist)));
            // The watchlists are the main thread's (the screen is made by a command, on the UI thread). The rows come from the
            // current watchlist's symbols, so the edited one becomes the current one.
            rowServices.MainThread.ExecuteAsync(() =>
            {
                if (currentWatchlistRepository.Current != watchlist)
                    currentWatchlistRepository.Current = watchlist;
                _symbolRepository.Items.Changed += Refresh;
                Refresh();
            });
        }

        public string AnalyticScreenId => "EditWatchlist";

        public string Name => _watchlist.Name;

        public UIThreadCollection<EditWatchlistSymbolViewModel> Items { get; } = new UIThreadCollection<EditWatchlistSymbolViewModel>();

        public IMobileCommand AddSymbolsCommand { get; }

        /// <summary>Called on the main thread (a finished drag); the rows the view shows move on the UI thread.</summary>
        public void Move(int fromIndex, int toIndex)
        {
            if (fromIndex == toIndex || fromIndex < 0 || toIndex < 0 || fromIndex >= Items.Count || toIndex >= Items.Count)
                return;
            var symbol = Items[fromIndex].SymbolName;
            var target = Items[toIndex].SymbolName;
            if (toIndex < fromIndex)
                _watchlistManagerService.MoveSymbolInWatchlistBefore(_watchlist, symbol, target);
            else
                _watchlistManagerService.MoveSymbolInWatchlistAfter(_watchlist, symbol, target);
            _rowServices.UIThread.ExecuteAsync(() => Items.Move(fromIndex, toIndex));
        }

        private void OnIncluded(string symbol, bool isIncluded)
        {
            if (isIncluded)
                _rowServices.MainThread.ExecuteAsync(() => _watchlistManagerService.AddSymbolToWatchlist(_watchlist, symbol));
            else
                _rowServices.MainThread.ExecuteAsync(() => _watchlistManagerService.RemoveSymbolFromWatchlist(_watchlist, symbol));
        }

        /// <summary>
        /// The rows are the edited watchlist's symbols in its order, as the current watchlist's symbols come (the switch to
        /// it may come after the screen opens, and symbols added from the symbol tree come later); a symbol taken out keeps
        /// its (unticked) row until the screen closes. Runs on the main thread, where the repository raises.
        /// </summary>
        private void Refresh()
        {
            var wrappers = _symbolRepository.Items.Where(w => _watchlist.Symbols.Contains(w.WatchlistSymbolItem.Name))
                                            .OrderBy(w => Array.IndexOf(_watchlist.Symbols, w.WatchlistSymbolItem.Name)).ToList();
            _rowServices.UIThread.ExecuteAsync(() =>
            {
                var rows = wrappers.Select(w => Items.FirstOrDefault(r => r.Wrapper == w) ?? new EditWatchlistSymbolViewModel(w, _rowServices, OnIncluded)).ToList();
                for (var i = 0; i < Items.Count; i++)
                    if (!Items[i].IncludableSymbolViewModel.IsIncluded && rows.All(r => r.SymbolName != Items[i].SymbolName))
                        rows.Insert(Math.Min(i, rows.Count), Items[i]);
                foreach (var gone in Items.Except(rows).ToList())
                    gone.Dispose();
                if (rows.SequenceEqual(Items))
                    return;
                Items.Clear();
                foreach (var row in rows)
                    Items.Add(row);
            });
        }

        public void Dispose()
        {
            _rowServices.MainThread.ExecuteAsync(() => _symbolRepository.Items.Changed -= Refresh);
            foreach (var item in Items)
                item.Dispose();
        }
    }
}
