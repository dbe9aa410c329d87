/*
 * Builds the rows of the strategy lists. A base class watches a repository and the search box; on
 * any change it filters the repository's strategies, wraps each match in a row view model and
 * swaps the rows in on the UI thread. The filtered list adds paging and re-sorting on top of this.
 * The favorites list keeps only starred strategies and also listens to each strategy's star. A
 * shared context object hands every row the same services and the open-details action. Derived
 * constructors must call Rebuild once after their own subscriptions, and Dispose undoes every
 * subscription the constructors made.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common.Domain.Copy.StrategyProviders;
using Common.Domain.Copy.StrategyProviders.Filter;
using Common.Domain.Copy.StrategyProviders.Roi;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Controls.Loading;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List
{
    /// <summary>What the strategy lists share: the services that build their rows and open a strategy.</summary>
    [Export(typeof(StrategyProviderListContext))]
    public sealed class StrategyProviderListContext
    {
        /// <summary>
        /// The navigator's method is captured once as a delegate, so rows can open details without
        /// holding the navigator itself.
        /// </summary>
        public StrategyProviderListContext(IFavoriteStrategyProvidersService favoritesService, IStrategyProviderRoiService roiService,
            IStrategyProvidersFilterSettingsStorage filterSettingsStorage, ICopyPagesNavigator navigator, IUIThreadDispatcher uiThread)
        {
            UIThread = uiThread;
            FavoritesService = favoritesService;
            RoiService = roiService;
            FilterSettingsStorage = filterSettingsStorage;
            ShowDetails = navigator.ShowStrategyProvider;
        }

        public IFavoriteStrategyProvidersService FavoritesService { get; }
        public IStrategyProviderRoiService RoiService { get; }
        public IStrategyProvidersFilterSettingsStorage FilterSettingsStorage { get; }
        public Action<IStrategyProvider> ShowDetails { get; }
        /// <summary>
        /// Settable and null until set; each row receives the value current at the Rebuild that
        /// built it, so a later value reaches only rows built after the next Rebuild.
        /// </summary>
        public ICopyShareService ShareService { get; set; }
        public IUIThreadDispatcher UIThread { get; }
    }

    /// <summary>
    /// A list of strategies from a repository, narrowed by the search text; rows are rebuilt when
    /// the repository or the search changes.
    /// </summary>
    public abstract class StrategyProvidersTabViewModelBase : NotifyPropertyChangedBase, ITabViewModel, IDisposable
    {
        private readonly IStrategyProviderRepositoryBase _repository;
        private readonly StrategyProviderListContext _context;
        private readonly StrategyProvidersSearchViewModel _search = new StrategyProvidersSearchViewModel();
        /// <summary>
        /// Replaced wholesale on each Rebuild rather than edited row by row.
        /// </summary>
        private readonly UIThreadCollection<IStrategyProviderListItemViewModel> _items = new UIThreadCollection<IStrategyProviderListItemViewModel>();
        private bool _isViewModeUseCard;

        /// <summary>
        /// Subscribes to the repository and the search but does not fill the list; the derived
        /// constructor calls Rebuild once it has set up its own handlers and fields.
        /// </summary>
        protected StrategyProvidersTabViewModelBase(IStrategyProviderRepositoryBase repository, StrategyProviderListContext context)
        {
            _repository = repository;
            _context = context;
            LoadingStatusViewModel = new LoadingStatusViewModel(repository);
            _repository.StrategyProviders.Changed += Rebuild;
            _repository.IsLoadingChanged += OnIsLoadingChanged;
            _search.SearchTextChanged += Rebuild;
        }

        public abstract string Title { get; }
        public IUIThreadCollection<IStrategyProviderListItemViewModel> StrategyProviders => _items;
        public IStrategyProvidersSearchViewModel SearchViewModel => _search;
        public ILoadingStatusViewModel LoadingStatusViewModel { get; }
        public bool IsLoading => _repository.IsLoading;
        /// <summary>
        /// True only once loading has finished with zero rows, for example a search that matches
        /// nothing; while loading it stays false.
        /// </summary>
        public bool IsNoStrategiesFoundTextVisible => !_repository.IsLoading && _items.Count == 0;

        public bool IsViewModeUseCard
        {
            get => _isViewModeUseCard;
            set => SetProperty(ref _isViewModeUseCard, value);
        }

        protected abstract bool IsFavoritesList { get; }

        /// <summary>
        /// Hook for narrowing before the search is applied; the base keeps every strategy.
        /// </summary>
        protected virtual bool Shows(IStrategyProvider strategyProvider) => true;

        /// <summary>The strategies are read where the repository raises; the list the view lays out changes on the UI thread.</summary>
        protected void Rebuild()
        {
            // Falls back to the enum's default period when there is no storage or no current
            // settings.
            var period = _context.FilterSettingsStorage?.CurrentSettings?.RoiPeriod ?? default;
            // The filter and the row construction run on the raising thread, and ToList makes the
            // result a fixed snapshot, so the UI-thread step below does not enumerate the
            // repository again. Example: 10 strategies, of which 4 pass Shows and 3 of those match
            // the search, give 3 rows.
            var rows = _repository.StrategyProviders.Where(sp => Shows(sp) && _search.Matches(sp))
                                  .Select(strategyProvider => new StrategyProviderListItemViewModel(strategyProvider, IsFavoritesList, period, _context.FavoritesService,
                                      _context.RoiService, _context.ShowDetails, _context.ShareService)).ToList();
            // The swap is queued, not awaited, so Rebuild returns before the view's list changes.
            _context.UIThread.ExecuteAsync(() =>
            {
                // Old rows are disposed before they are dropped so that what they subscribed to is
                // released; the new rows then replace them in one clear-and-add pass.
                foreach (var item in _items.OfType<IDisposable>())
                    item.Dispose();
                _items.Clear();
                foreach (var row in rows)
                    _items.Add(row);
                // Raised after the adds because the property reads the item count.
                RaisePropertyChanged(nameof(IsNoStrategiesFoundTextVisible));
            });
        }

        /// <summary>
        /// Both properties read IsLoading, so every loading change must notify both.
        /// </summary>
        private void OnIsLoadingChanged()
        {
            RaisePropertyChanged(nameof(IsLoading));
            RaisePropertyChanged(nameof(IsNoStrategiesFoundTextVisible));
        }

        /// <summary>
        /// Removes exactly the handlers the constructor added; a derived override unhooks its own
        /// first and then calls this.
        /// </summary>
        public virtual void Dispose()
        {
            _repository.StrategyProviders.Changed -= Rebuild;
            _repository.IsLoadingChanged -= OnIsLoadingChanged;
            _search.SearchTextChanged -= Rebuild;
            ((IDisposable)LoadingStatusViewModel).Dispose();
            foreach (var item in _items.OfType<IDisposable>())
                item.Dispose();
        }
    }

    /// <summary>
    /// What the filtered list's view binds to; unlike the favorites interface, it carries the
    /// footer and the show-more command.
    /// </summary>
    public interface IFilteredStrategyProvidersTabViewModel : ITabViewModel, System.ComponentModel.INotifyPropertyChanged
    {
        bool IsViewModeUseCard { get; }
        IUIThreadCollection<IStrategyProviderListItemViewModel> StrategyProviders { get; }
        IStrategyProvidersTabFooterViewModel FooterViewModel { get; }
        bool IsFooterVisible { get; }
        IMobileCommand ShowMoreCommand { get; }
        bool IsNoStrategiesFoundTextVisible { get; }
        IStrategyProvidersSearchViewModel SearchViewModel { get; }
        ILoadingStatusViewModel LoadingStatusViewModel { get; }
    }

    /// <summary>All strategies that pass the filter settings; scrolling to the end loads more.</summary>
    [Export(typeof(IFilteredStrategyProvidersTabViewModel))]
    public sealed class FilteredStrategyProvidersTabViewModel : StrategyProvidersTabViewModelBase, IFilteredStrategyProvidersTabViewModel, IStrategyProvidersTabFooterViewModel
    {
        /// <summary>
        /// The same repository the base holds, kept here under its filtered type for the paging and
        /// sorting members.
        /// </summary>
        private readonly IFilteredStrategyProviderRepository _repository;
        private readonly MobileCommand _showMoreCommand;

        public FilteredStrategyProvidersTabViewModel(IFilteredStrategyProviderRepository repository, StrategyProviderListContext context)
            : base(repository, context)
        {
            _repository = repository;
            // The load is started and not awaited, with no cancellation; the command is enabled
            // only while more pages exist and no load is running.
            _showMoreCommand = new MobileCommand(() => _ = _repository.LoadMoreAsync(CancellationToken.None), () => _repository.CanLoadMore && !_repository.IsLoading);
            _repository.CanLoadMoreChanged += OnCanLoadMoreChanged;
            // A new sort order rebuilds the rows so they follow the repository's new order.
            _repository.SortingApplied += Rebuild;
            Rebuild();
        }

        /// <summary>
        /// The view model serves as its own footer.
        /// </summary>
        public IStrategyProvidersTabFooterViewModel FooterViewModel => this;
        public bool CanLoadMore => _repository.CanLoadMore;
        public bool IsFooterVisible => _repository.CanLoadMore;
        public IMobileCommand ShowMoreCommand => _showMoreCommand;
        public override string Title => MobileStrings.Strategies;
        protected override bool IsFavoritesList => false;

        /// <summary>
        /// Refreshes both properties that read CanLoadMore and re-queries the command, whose
        /// enablement also reads it.
        /// </summary>
        private void OnCanLoadMoreChanged()
        {
            RaisePropertyChanged(nameof(CanLoadMore));
            RaisePropertyChanged(nameof(IsFooterVisible));
            _showMoreCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Unhooks the events this class added, then lets the base unhook its own.
        /// </summary>
        public override void Dispose()
        {
            _repository.CanLoadMoreChanged -= OnCanLoadMoreChanged;
            _repository.SortingApplied -= Rebuild;
            base.Dispose();
        }
    }

    /// <summary>
    /// What the favorites view binds to: no footer and no paging.
    /// </summary>
    public interface IFavoriteStrategyProvidersTabViewModel : ITabViewModel, System.ComponentModel.INotifyPropertyChanged
    {
        bool IsViewModeUseCard { get; }
        IUIThreadCollection<IStrategyProviderListItemViewModel> StrategyProviders { get; }
        bool IsNoStrategiesFoundTextVisible { get; }
        IStrategyProvidersSearchViewModel SearchViewModel { get; }
        bool IsLoading { get; }
    }

    /// <summary>The starred strategies of the loaded list; a strategy leaves the list when its star is removed.</summary>
    [Export(typeof(IFavoriteStrategyProvidersTabViewModel))]
    public sealed class FavoriteStrategyProvidersTabViewModel : StrategyProvidersTabViewModelBase, IFavoriteStrategyProvidersTabViewModel
    {
        private readonly IStrategyProviderRepositoryBase _repository;

        public FavoriteStrategyProvidersTabViewModel(IFilteredStrategyProviderRepository repository, StrategyProviderListContext context)
            : base(repository, context)
        {
            _repository = repository;
            // A star change on any of these strategies rebuilds the list, so removing a star drops
            // its row.
            foreach (var strategyProvider in repository.StrategyProviders)
                strategyProvider.IsFavoriteChanged += Rebuild;
            Rebuild();
        }

        public override string Title => MobileStrings.Favorites;
        protected override bool IsFavoritesList => true;
        protected override bool Shows(IStrategyProvider strategyProvider) => strategyProvider.IsFavorite;

        public override void Dispose()
        {
            // Unhooks the star handler from every strategy the repository holds now, then the base
            // handlers.
            foreach (var strategyProvider in _repository.StrategyProviders)
                strategyProvider.IsFavoriteChanged -= Rebuild;
            base.Dispose();
        }
    }
}
