/*
 * Builds the trade app's watchlist tab. The header holds the watchlist selector and the create,
 * add and edit commands; WatchlistSymbolListViewModel holds the current watchlist's rows. Across
 * refreshes, rows are reused by matching wrapper and the rows that drop out are disposed.
 * Selection is two-way through the current watchlist repository: SelectedWatchlist is looked up
 * from Current, setting it writes Current on the main thread, and CurrentChanged raises it back.
 * Creating and removing watchlists run on the main thread, while the selector and row lists change
 * on the UI thread. WatchlistsAreReady needs both the repository and the manager to be ready.
 */
using System;
using System.Linq;
using Common.Domain.CId.Watchlist;
using Common.Domain.Watchlist;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    /// <summary>A watchlist in the selector: its name and, for the user's own lists, edit and remove.</summary>
    public interface IWatchlistViewModel
    {
        string Name { get; }
        bool IsRemovable { get; }
        IMobileCommand EditWatchlistCommand { get; }
        IMobileCommand RemoveWatchlistCommand { get; }
    }

    /// <summary>The watchlist tab's header and footer: the watchlist selector and the add/edit buttons.</summary>
    public interface IWatchlistHeaderViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        IUIThreadCollection<IWatchlistViewModel> Watchlists { get; }
        IWatchlistViewModel SelectedWatchlist { get; set; }
        bool WatchlistsAreReady { get; }
        IMobileCommand AddSymbolsCommand { get; }
        IMobileCommand EditSymbolsCommand { get; }
        IMobileCommand CreateWatchlistCommand { get; }
    }

    /// <summary>
    /// A selector entry. The owning tab passes in the edit and remove actions, and both commands
    /// run them with this entry.
    /// </summary>
    public sealed class WatchlistViewModel : IWatchlistViewModel
    {
        public WatchlistViewModel(IWatchlistModel model, Action<WatchlistViewModel> edit, Action<WatchlistViewModel> remove)
        {
            Model = model;
            // Both commands are enabled only for watchlists that IsRemovable accepts.
            EditWatchlistCommand = new MobileCommand(() => edit(this), () => IsRemovable);
            RemoveWatchlistCommand = new MobileCommand(() => remove(this), () => IsRemovable);
        }

        public IWatchlistModel Model { get; }
        public string Name => Model.Name;

        /// <summary>Only the user's own (cloud) watchlists can be edited or removed.</summary>
        public bool IsRemovable => Model is IDynamicWatchlistModel && Model.IsEditable;

        public IMobileCommand EditWatchlistCommand { get; }
        public IMobileCommand RemoveWatchlistCommand { get; }
    }

    /// <summary>The current watchlist's symbols and whether they are still loading.</summary>
    public sealed class WatchlistSymbolListViewModel : NotifyPropertyChangedBase, IDisposable
    {
        private readonly ICurrentWatchlistSymbolRepository _repository;
        private readonly WatchlistRowServices _rowServices;
        /// <summary>
        /// The last built rows, in order. It is kept apart from Items, which changes later on the
        /// UI thread, and is used to find rows to reuse and rows to dispose.
        /// </summary>
        private System.Collections.Generic.List<WatchlistSymbolViewModel> _rows = new System.Collections.Generic.List<WatchlistSymbolViewModel>();

        public WatchlistSymbolListViewModel(ICurrentWatchlistSymbolRepository repository, WatchlistRowServices rowServices)
        {
            _repository = repository;
            _rowServices = rowServices;
            _repository.Items.Changed += Refresh;
            // A reorder is handled like a change of items: the whole list is rebuilt in the new
            // order.
            _repository.SymbolsOrderChanged += Refresh;
            _repository.IsLoadingChanged += OnIsLoadingChanged;
            Refresh();
        }

        public UIThreadCollection<WatchlistSymbolViewModel> Items { get; } = new UIThreadCollection<WatchlistSymbolViewModel>();

        public bool IsLoading => _repository.IsLoading;

        private void OnIsLoadingChanged() => RaisePropertyChanged(nameof(IsLoading));

        /// <summary>
        /// The rows in the watchlist's order, a symbol's row kept while the symbol stays; the rows listen to the domain
        /// on the main thread (where the repository raises), the list the view shows changes on the UI thread.
        /// </summary>
        private void Refresh()
        {
            // Rows are reused when their Wrapper is the same object. For example, old rows A, B, C
            // and repository items C, A, D give C and A reused, D new, and B disposed.
            var rows = _repository.Items.OrderBy(w => w.WatchlistSymbolItem.SortOrder)
                                  .Select(w => _rows.FirstOrDefault(r => r.Wrapper == w) ?? new WatchlistSymbolViewModel(w, _rowServices))
                                  .ToList();
            foreach (var gone in _rows.Except(rows))
                gone.Dispose();
            _rows = rows;
            // The UI-thread closure adds from the captured list, so a later refresh cannot change
            // what this one shows.
            _rowServices.UIThread.ExecuteAsync(() =>
            {
                Items.Clear();
                foreach (var row in rows)
                    Items.Add(row);
            });
        }

        public void Dispose()
        {
            _repository.Items.Changed -= Refresh;
            _repository.SymbolsOrderChanged -= Refresh;
            _repository.IsLoadingChanged -= OnIsLoadingChanged;
            // Only the rows are disposed; Items is left as it is.
            foreach (var row in _rows)
                row.Dispose();
        }
    }

    /// <summary>
    /// The watchlist tab of the trade app: the selected watchlist's symbols under a header that switches, creates,
    /// edits and removes watchlists.
    /// </summary>
    [Export(typeof(WatchlistTabViewModel), InstanceKind.PerDependency)]
    public class WatchlistTabViewModel : NotifyPropertyChangedBase, ITabViewModel, IWatchlistHeaderViewModel, IDisposable
    {
        private readonly ICurrentWatchlistRepository _currentWatchlistRepository;
        private readonly IAllWatchlistRepository _allWatchlistRepository;
        private readonly IWatchlistManagerService _watchlistManagerService;
        private readonly INavigationService _navigationService;
        private readonly IMainThreadDispatcher _mainThread;
        private readonly IUIThreadDispatcher _uiThread;
        private readonly Func<IDynamicWatchlistModel, EditWatchlistViewModel> _editWatchlistViewModelFactory;
        private readonly Func<IWatchlistModel, IDuplicatePopularMarketWatchlistViewModel> _duplicateViewModelFactory;
        private readonly Func<IWatchlistModel, FindAndAddSymbolTreeViewModel> _findAndAddSymbolTreeViewModelFactory;
        private readonly UIThreadCollection<IWatchlistViewModel> _watchlists = new UIThreadCollection<IWatchlistViewModel>();

        public WatchlistTabViewModel(ICurrentWatchlistRepository currentWatchlistRepository, IAllWatchlistRepository allWatchlistRepository,
                                     ICurrentWatchlistSymbolRepository currentWatchlistSymbolRepository, IWatchlistManagerService watchlistManagerService,
                                     WatchlistRowServices rowServices, Func<IDynamicWatchlistModel, EditWatchlistViewModel> editWatchlistViewModelFactory,
                                     Func<IWatchlistModel, IDuplicatePopularMarketWatchlistViewModel> duplicateViewModelFactory,
                                     Func<IWatchlistModel, FindAndAddSymbolTreeViewModel> findAndAddSymbolTreeViewModelFactory)
        {
            _currentWatchlistRepository = currentWatchlistRepository;
            _allWatchlistRepository = allWatchlistRepository;
            _watchlistManagerService = watchlistManagerService;
            _navigationService = rowServices.NavigationService;
            _mainThread = rowServices.MainThread;
            _uiThread = rowServices.UIThread;
            _editWatchlistViewModelFactory = editWatchlistViewModelFactory;
            _duplicateViewModelFactory = duplicateViewModelFactory;
            _findAndAddSymbolTreeViewModelFactory = findAndAddSymbolTreeViewModelFactory;
            // Owned by the tab and disposed with it.
            WatchlistSymbolList = new WatchlistSymbolListViewModel(currentWatchlistSymbolRepository, rowServices);
            // Adding or editing symbols needs a current watchlist; OnCurrentChanged re-queries
            // both commands.
            AddSymbolsCommand = new MobileCommand(AddSymbolsToCurrent, () => _currentWatchlistRepository.Current != null);
            EditSymbolsCommand = new MobileCommand(EditCurrent, () => _currentWatchlistRepository.Current != null);
            CreateWatchlistCommand = new MobileCommand(CreateWatchlist, () => WatchlistsAreReady);

            // Only a Reset of the watchlist collection rebuilds the selector.
            _allWatchlistRepository.Items.Reset += RefreshWatchlists;
            _currentWatchlistRepository.CurrentChanged += OnCurrentChanged;
            _currentWatchlistRepository.IsReadyChanged += OnReadyChanged;
            _watchlistManagerService.IsReadyChanged += OnReadyChanged;
            RefreshWatchlists();
        }

        public string Title => MobileStrings.Watchlist;

        public IWatchlistHeaderViewModel HeaderViewModel => this;

        public WatchlistSymbolListViewModel WatchlistSymbolList { get; }

        /// <summary>The header and footer show once the watchlists are known.</summary>
        public bool ShowHeaderAndFooter => WatchlistsAreReady;

        public IUIThreadCollection<IWatchlistViewModel> Watchlists => _watchlists;

        public bool WatchlistsAreReady => _currentWatchlistRepository.IsReady && _watchlistManagerService.IsReady;

        public IWatchlistViewModel SelectedWatchlist
        {
            // Finds the entry whose Model is Current by reference. It is null while there is no
            // current watchlist or the rebuilt list has not yet reached the UI thread.
            get => _watchlists.OfType<WatchlistViewModel>().FirstOrDefault(w => w.Model == _currentWatchlistRepository.Current);
            set
            {
                // Setting the current watchlist, null or another type does nothing. Otherwise the
                // change lands later on the main thread, and the getter returns the old entry
                // until CurrentChanged fires.
                if (value is WatchlistViewModel watchlist && watchlist.Model != _currentWatchlistRepository.Current)
                    _mainThread.ExecuteAsync(() => _currentWatchlistRepository.Current = watchlist.Model);
            }
        }

        public IMobileCommand AddSymbolsCommand { get; }
        public IMobileCommand EditSymbolsCommand { get; }
        public IMobileCommand CreateWatchlistCommand { get; }

        /// <summary>
        /// The user's own watchlists open for editing; a read-only (popular markets) one asks first to be copied
        /// under a new name.
        /// </summary>
        private void Edit(IWatchlistModel model)
        {
            // Only a dynamic, editable watchlist opens the editor; anything else, including a
            // dynamic read-only one, gets the copy dialog.
            if (model is IDynamicWatchlistModel dynamicModel && model.IsEditable)
                _navigationService.Navigate(_editWatchlistViewModelFactory(dynamicModel));
            else
                _navigationService.Navigate(_duplicateViewModelFactory(model));
        }

        private void EditCurrent() => Edit(_currentWatchlistRepository.Current);

        /// <summary>The user's own watchlist gets its symbols from the symbol tree; a read-only one is copied first.</summary>
        private void AddSymbolsToCurrent()
        {
            var current = _currentWatchlistRepository.Current;
            // Only IsEditable decides here, and Current is assumed non-null because the command's
            // CanExecute requires it.
            if (current.IsEditable)
                _navigationService.Navigate(_findAndAddSymbolTreeViewModelFactory(current));
            else
                _navigationService.Navigate(_duplicateViewModelFactory(current));
        }

        /// <summary>A new (empty) watchlist becomes the current one.</summary>
        private void CreateWatchlist()
        {
            // The name is chosen on the calling thread before dispatch. The broker name comes from
            // the current watchlist only when that one is dynamic, otherwise it is null.
            var name = NewWatchlistName(MobileStrings.Watchlist);
            _mainThread.ExecuteAsync(() => _watchlistManagerService.CreateWatchlist(name, (_currentWatchlistRepository.Current as IDynamicWatchlistModel)?.BrokerName, Array.Empty<string>())
                                    .Completed += result =>
                                    {
                                        // A failed creation is ignored, and the current watchlist
                                        // stays as it was.
                                        if (result.Succeed)
                                            _currentWatchlistRepository.Current = result.Value;
                                    });
        }

        /// <summary>"{prefix} N" with the first N that no watchlist uses.</summary>
        public string NewWatchlistName(string prefix)
        {
            // The default string comparer is ordinal and case-sensitive. With "Watchlist 1" and
            // "Watchlist 3" taken the result is "Watchlist 2", and "watchlist 1" does not block
            // "Watchlist 1".
            var names = _allWatchlistRepository.Items.Select(w => w.Name).ToHashSet();
            var number = 1;
            while (names.Contains($"{prefix} {number}"))
                number++;
            return $"{prefix} {number}";
        }

        private void Remove(WatchlistViewModel watchlist)
        {
            // Watchlists that are not dynamic are ignored; the command's CanExecute already keeps
            // them out.
            if (watchlist.Model is IDynamicWatchlistModel dynamicModel)
                _mainThread.ExecuteAsync(() => _watchlistManagerService.RemoveWatchlist(dynamicModel));
        }

        /// <summary>The watchlists are the main thread's (where the repository raises); the selector's list changes on the UI thread.</summary>
        private void RefreshWatchlists()
        {
            // New entries are built on each refresh. The edit action passes the entry's Model
            // through Edit, so editability is checked when the entry is tapped.
            var watchlists = _allWatchlistRepository.Items.Select(model => new WatchlistViewModel(model, w => Edit(w.Model), Remove)).ToList();
            _uiThread.ExecuteAsync(() =>
            {
                _watchlists.Clear();
                foreach (var watchlist in watchlists)
                    _watchlists.Add(watchlist);
                // Raised after the refill so a bound selector finds the entry for the current
                // watchlist in the new list.
                RaisePropertyChanged(nameof(SelectedWatchlist));
            });
        }

        private void OnCurrentChanged()
        {
            // Both commands depend on Current, so their CanExecute is re-queried along with the
            // selection.
            RaisePropertyChanged(nameof(SelectedWatchlist));
            ((MobileCommand)AddSymbolsCommand).RaiseCanExecuteChanged();
            ((MobileCommand)EditSymbolsCommand).RaiseCanExecuteChanged();
        }

        private void OnReadyChanged()
        {
            // Either source of readiness can change it, so both the header's visibility and the
            // create command are refreshed.
            RaisePropertyChanged(nameof(WatchlistsAreReady));
            RaisePropertyChanged(nameof(ShowHeaderAndFooter));
            ((MobileCommand)CreateWatchlistCommand).RaiseCanExecuteChanged();
        }

        public void Dispose()
        {
            // Every handler attached in the constructor is removed, and then the owned symbol list
            // disposes its rows.
            _allWatchlistRepository.Items.Reset -= RefreshWatchlists;
            _currentWatchlistRepository.CurrentChanged -= OnCurrentChanged;
            _currentWatchlistRepository.IsReadyChanged -= OnReadyChanged;
            _watchlistManagerService.IsReadyChanged -= OnReadyChanged;
            WatchlistSymbolList.Dispose();
        }
    }
}
