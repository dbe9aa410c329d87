/*
 * Keeps the blotter list in step with the repository and the filter. Item changes, clears and
 * filter changes all rebuild the rows through UpdateItems. It filters the events, reuses the row
 * of any event that is still shown, then swaps the bound list on the UI thread. Loading, history
 * and error changes instead go through UpdateState, which derives the two spinners and the
 * visibility flags from the repository and the list. LastShownItemIndex, set by the view, drives
 * paging of older history.
 */
using System.Linq;
using Common.Domain.Blotter;
using Common.Domain.Blotter.Events;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Apps.Blotter.Filter;
using Mobile.ViewModels.Apps.Blotter.Items;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.Loading;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.Blotter
{
    /// <summary>Whether the spinner under the events shows: more history is loading below them.</summary>
    public sealed class LoadingMoreViewModel : NotifyPropertyChangedBase
    {
        private bool _isVisible;

        public bool IsVisible
        {
            get => _isVisible;
            set => SetProperty(ref _isVisible, value);
        }
    }

    /// <summary>
    /// The blotter: the events of the accounts, newest first, without the types the filter leaves out.
    /// Newer events wait behind the "new events" button (or a pull to refresh); scrolling to the last
    /// event asks for older history while there is more.
    /// </summary>
    [Export(typeof(BlotterAppViewModel))]
    [InstancePerDependency]
    public sealed class BlotterAppViewModel : NotifyPropertyChangedBase, INavigatableViewModel
    {
        private readonly IBlotterItemRepository _repository;
        private readonly IBlotterFilterSettings _filterSettings;
        private readonly IBlotterItemViewModelFactory _itemFactory;
        private readonly IUIThreadDispatcher _uiThread;
        /// <summary>
        /// The collection the view binds to; it is changed only inside the UI-thread callback of
        /// UpdateItems.
        /// </summary>
        private readonly UIThreadCollection<IBlotterItemViewModel> _items = new UIThreadCollection<IBlotterItemViewModel>();
        /// <summary>
        /// Maps each shown event to its row view model so that a rebuild keeps existing rows. It is
        /// replaced whole on each rebuild, which drops the rows of events no longer shown.
        /// </summary>
        private System.Collections.Generic.Dictionary<IBlotterItem, IBlotterItemViewModel> _rows = new System.Collections.Generic.Dictionary<IBlotterItem, IBlotterItemViewModel>();
        /// <summary>
        /// -1 stands for "nothing shown yet".
        /// </summary>
        private int _lastShownItemIndex = -1;
        private bool _isRefreshing;

        public BlotterAppViewModel(IBlotterItemRepository repository, IBlotterFilterSettings filterSettings, IBlotterItemViewModelFactory itemFactory,
                                   IUIThreadDispatcher uiThread)
        {
            _itemFactory = itemFactory;
            _uiThread = uiThread;
            _repository = repository;
            _filterSettings = filterSettings;
            LoadingStatusViewModel = new LoadingStatusViewModel(repository);
            HasNewEventsViewModel = new ValueSourceViewModel<bool>(repository.HasUpdates);
            ShowNewEventsCommand = new MobileCommand(() =>
            {
                // The spinner turns on before the request. UpdateState right after it turns the
                // spinner off again if the repository did not start loading.
                IsRefreshing = true;
                _repository.RequestUpdates();
                UpdateState();
            });
            RetryCommand = new MobileCommand(() =>
            {
                // Clearing the message raises PropertyChanged, and the handler below runs
                // UpdateState, so the list shows again before the refresh starts.
                ErrorViewModel.ErrorMessage = null;
                _repository.Refresh();
            });
            _repository.Items.Changed += UpdateItems;
            _repository.Items.Cleared += UpdateItems;
            // Loading changes are posted to the UI thread. The other state handlers run
            // UpdateState on whichever thread raises them.
            _repository.IsLoadingChanged += () => _uiThread.ExecuteAsync(UpdateState);
            _repository.HasMoreHistory.Invalidated += UpdateState;
            _filterSettings.Changed += UpdateItems;
            ErrorViewModel.PropertyChanged += (sender, args) => UpdateState();
            // Builds the rows from whatever the repository already holds, without waiting for a
            // change event.
            UpdateItems();
        }

        public string AnalyticScreenId => nameof(BlotterAppViewModel);

        public IUIThreadCollection<IBlotterItemViewModel> Items => _items;

        public ErrorViewModel ErrorViewModel { get; } = new ErrorViewModel();

        public ILoadingStatusViewModel LoadingStatusViewModel { get; }

        public ValueSourceViewModel<bool> HasNewEventsViewModel { get; }

        public LoadingMoreViewModel LoadingMoreViewModel { get; } = new LoadingMoreViewModel();

        public IMobileCommand ShowNewEventsCommand { get; }

        public IMobileCommand RetryCommand { get; }

        public bool AreItemsVisible => ErrorViewModel.ErrorMessage == null;

        /// <summary>
        /// Example: no error, not loading and zero items shows the text. While a load runs it stays
        /// hidden, so an empty list does not show "no events" too early.
        /// </summary>
        public bool IsNoEventsFoundTextVisible => ErrorViewModel.ErrorMessage == null && !_repository.IsLoading && _items.Count == 0;

        public bool IsRefreshing
        {
            get => _isRefreshing;
            set => SetProperty(ref _isRefreshing, value);
        }

        /// <summary>Set by the list as it shows items; reaching the last one loads older history.</summary>
        public int LastShownItemIndex
        {
            get => _lastShownItemIndex;
            set
            {
                // Skips the work when SetProperty reports no change, so repeating the same index
                // does not request history again.
                if (!SetProperty(ref _lastShownItemIndex, value))
                    return;
                // Example: with 20 items, index 19 passes the first test and asks for more if
                // history remains and nothing is loading. The Count check matters because with an
                // empty list any index of -1 or more passes the first test.
                if (value >= _items.Count - 1 && _items.Count > 0 && _repository.HasMoreHistory.Value && !_repository.IsLoading)
                    _repository.RequestMoreHistory();
            }
        }

        /// <summary>The events and their rows are read where the repository raises; the list the view lays out changes on the UI thread.</summary>
        private void UpdateItems()
        {
            var shown = _repository.Items.Where(item => !_filterSettings.IsExcluded(item.ItemType) && !IsAliasExcluded(item)).ToList();
            var existing = _rows;
            // Distinct is needed because ToDictionary throws on duplicate keys. An event listed
            // twice gets one row, used at both positions. The old map is captured before
            // replacement so its rows can be looked up.
            _rows = shown.Distinct().ToDictionary(item => item, item => existing.TryGetValue(item, out var viewModel) ? viewModel : _itemFactory.Create(item));
            // Rows follow the shown order, duplicates included; this list is built before
            // dispatch, so the UI callback applies a fixed snapshot.
            var rows = shown.Select(item => _rows[item]).ToList();
            _uiThread.ExecuteAsync(() =>
            {
                // Every row is removed and added again, but reused view models keep their own
                // state.
                _items.Clear();
                foreach (var row in rows)
                    _items.Add(row);
                // Runs after the list is refilled, because the flags depend on the new item count.
                UpdateState();
            });
        }

        /// <summary>A signal of a symbol whose alias the user left out of its feed (the alias is the symbol's name when the feed gives none).</summary>
        private bool IsAliasExcluded(IBlotterItem item) => item switch
        {
            IAutochartistBlotterItem pattern => _filterSettings.IsAliasExcluded(BlotterItemType.Autochartist,
                string.IsNullOrEmpty(pattern.SymbolModel.AutochartistAlias) ? pattern.SymbolModel.Name : pattern.SymbolModel.AutochartistAlias),
            ITargetBlotterItem target => _filterSettings.IsAliasExcluded(BlotterItemType.Target, target.TradingCentralTarget.SymbolAlias),
            _ => false
        };

        private void UpdateState()
        {
            if (!_repository.IsLoading)
                IsRefreshing = false;
            // Example: loading with more history and 10 items shows the spinner; with 0 items it
            // stays hidden.
            LoadingMoreViewModel.IsVisible = _repository.IsLoading && _repository.HasMoreHistory.Value && _items.Count > 0;
            // Both flags are computed properties with no setter, so their change has to be
            // announced here.
            RaisePropertyChanged(nameof(AreItemsVisible));
            RaisePropertyChanged(nameof(IsNoEventsFoundTextVisible));
        }
    }
}
