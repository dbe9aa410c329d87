/*
 * Builds the positions tab in two forms that share one base: the trade app's tab with every open
 * position, and a symbol screen's tab with one symbol's positions. The base subscribes to the
 * position repository, the aggregated repository and the aggregation mode provider. On each
 * repository change it rebuilds its rows from scratch: the rows are built on the raising thread,
 * and then the old rows are disposed and the lists replaced on the UI thread. A filter passed in
 * by the subclass decides which positions appear, and the same filter limits the aggregated groups
 * and their bulk close. Subclasses supply only that filter and the close-by-filter screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Symbols;
using Common.Domain.Symbols.SymbolStatus;
using Common.Domain.Trading;
using Common.Domain.Trading.Parameters;
using Common.Domain.Trading.Positions;
using Common.Domain.Trading.Positions.Aggregation;
using Common.Domain.Trading.TradingQueue;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Controls.Loading;
using Mobile.ViewModels.Apps.TradeApp.Positions.Aggregated;

namespace Mobile.ViewModels.Apps.TradeApp.Positions
{
    public interface IPositionsTabViewModel : ITabViewModel, System.ComponentModel.INotifyPropertyChanged
    {
        IUIThreadCollection<IPositionViewModel> Positions { get; }
        ExpandableTreeItems AggregatedPositions { get; }
        bool IsShowingPositionsTableView { get; }
        bool IsShowingAggregatedPositions { get; }
        LoadingStatusViewModel LoadingStatusViewModel { get; }
        IMobileCommand ClosePositionsCommand { get; }
        string ClosePositionsCommandText { get; }
        bool IsClosePositionsCommandVisible { get; }
    }

    /// <summary>The domain services a positions tab reads and acts through.</summary>
    [Export(typeof(PositionsTabServices))]
    public sealed class PositionsTabServices
    {
        public PositionsTabServices(IPositionRepository positionRepository, IAggregatedPositionRepository aggregatedPositionRepository,
                                    IAggregatedPositionStateProvider aggregatedPositionStateProvider, IClosePositionsService closePositionsService,
                                    ISymbolStatusOptimizedValueSourceFactory symbolStatusFactory, INavigationService navigationService,
                                    Func<IPosition, ModifyPositionTabbedViewModel> modifyPositionViewModelFactory, IUIThreadDispatcher uiThread)
        {
            PositionRepository = positionRepository;
            AggregatedPositionRepository = aggregatedPositionRepository;
            AggregatedPositionStateProvider = aggregatedPositionStateProvider;
            ClosePositionsService = closePositionsService;
            SymbolStatusFactory = symbolStatusFactory;
            NavigationService = navigationService;
            ModifyPositionViewModelFactory = modifyPositionViewModelFactory;
            UIThread = uiThread;
        }

        public IPositionRepository PositionRepository { get; }
        public IAggregatedPositionRepository AggregatedPositionRepository { get; }
        public IAggregatedPositionStateProvider AggregatedPositionStateProvider { get; }
        public IClosePositionsService ClosePositionsService { get; }
        public ISymbolStatusOptimizedValueSourceFactory SymbolStatusFactory { get; }
        public INavigationService NavigationService { get; }
        /// <summary>
        /// Called each time a row is tapped, so every tap builds a new modify screen for that
        /// position.
        /// </summary>
        public Func<IPosition, ModifyPositionTabbedViewModel> ModifyPositionViewModelFactory { get; }
        public IUIThreadDispatcher UIThread { get; }
    }

    /// <summary>
    /// A tab of open positions: one row per position, or (in aggregated mode) one row per symbol and side that
    /// expands into its positions; rows follow the repositories, and the footer button closes positions by filter.
    /// </summary>
    public abstract class PositionsTabViewModelBase : NotifyPropertyChangedBase, IPositionsTabViewModel, IDisposable
    {
        private readonly PositionsTabServices _services;
        private readonly UIThreadCollection<IPositionViewModel> _positions = new UIThreadCollection<IPositionViewModel>();

        private readonly Func<IPosition, bool> _shows;

        /// <param name="shows">Whether the tab shows the position (all of them, or one symbol's).</param>
        protected PositionsTabViewModelBase(PositionsTabServices services, Func<IPosition, bool> shows)
        {
            _services = services;
            _shows = shows;
            LoadingStatusViewModel = new LoadingStatusViewModel(services.PositionRepository);
            // Close-by-filter opens a screen made by the subclass, and it is offered only while
            // the flat list has rows, whichever view is showing.
            ClosePositionsCommand = new MobileCommand(() => services.NavigationService.Navigate(CreateCloseFilteredPositionsViewModel()), () => _positions.Count > 0);
            // The tab subscribes before its first refresh, so a change raised in between still
            // triggers a rebuild; the two direct calls then fill both lists.
            services.PositionRepository.Positions.Changed += Refresh;
            services.AggregatedPositionRepository.Positions.Changed += RefreshAggregated;
            services.AggregatedPositionStateProvider.Changed += OnAggregatedModeChanged;
            Refresh();
            RefreshAggregated();
        }

        public string Title => MobileStrings.Positions;

        public IUIThreadCollection<IPositionViewModel> Positions => _positions;

        public ExpandableTreeItems AggregatedPositions { get; } = new ExpandableTreeItems();

        /// <summary>
        /// Both lists are always kept filled. These two flags only pick which one the view shows,
        /// and they flip together when the mode provider raises.
        /// </summary>
        public bool IsShowingAggregatedPositions => _services.AggregatedPositionStateProvider.IsAggregatedModeEnabled;

        public bool IsShowingPositionsTableView => !IsShowingAggregatedPositions;

        public LoadingStatusViewModel LoadingStatusViewModel { get; }

        public IMobileCommand ClosePositionsCommand { get; }

        public string ClosePositionsCommandText => MobileStrings.ClosePositions;

        public bool IsClosePositionsCommandVisible => _positions.Count > 0;

        private bool Shows(IPosition position) => _shows(position);

        protected abstract ICloseFilteredPositionsViewModel CreateCloseFilteredPositionsViewModel();

        /// <summary>
        /// Each row gets its own symbol status source from the factory, and the row disposes that
        /// source when it is disposed.
        /// </summary>
        private PositionViewModel CreateRow(IPosition position)
            => new PositionViewModel(position, _services.ClosePositionsService, _services.SymbolStatusFactory.Create(position.Symbol), ShowDetails);

        private void ShowDetails(IPosition position) => _services.NavigationService.Navigate(_services.ModifyPositionViewModelFactory(position));

        /// <summary>The positions are read where the repositories raise; the lists the view lays out change on the UI thread.</summary>
        private void Refresh()
        {
            // Rows are sorted newest first by open time. They are built before the dispatch, so
            // the UI thread only swaps them in.
            var rows = _services.PositionRepository.Positions.Where(Shows).OrderByDescending(p => p.OpenTime).Select(CreateRow).ToList();
            _services.UIThread.ExecuteAsync(() =>
            {
                // Old rows are disposed before the list is cleared, which releases their position
                // handlers and status sources; every row is rebuilt on each change, so the list
                // always follows the repository's current contents.
                foreach (var row in _positions.OfType<IDisposable>())
                    row.Dispose();
                _positions.Clear();
                foreach (var row in rows)
                    _positions.Add(row);
                // The close button's visibility and its availability both depend on the row count,
                // so both are refreshed after the swap.
                RaisePropertyChanged(nameof(IsClosePositionsCommandVisible));
                ((MobileCommand)ClosePositionsCommand).RaiseCanExecuteChanged();
            });
        }

        private void RefreshAggregated()
        {
            // A group appears when at least one of its positions passes the tab's filter, and its
            // child rows hold only the positions that pass.
            var rows = _services.AggregatedPositionRepository.Positions
                                .Where(a => a.SourcePositions.Any(Shows))
                                .Select(a => new AggregatedPositionViewModel(a, a.SourcePositions.Where(Shows).Select(CreateRow).ToList(), CloseAll))
                                .ToList();
            // Old group rows are disposed on the UI thread just before SetRoots replaces them, the
            // same swap as for the flat list.
            _services.UIThread.ExecuteAsync(() =>
            {
                foreach (var row in AggregatedPositions.OfType<IDisposable>())
                    row.Dispose();
                AggregatedPositions.SetRoots(rows);
            });
        }

        /// <summary>
        /// Closes only the group's positions that pass the tab's filter, all in one request, rather
        /// than every position in the group.
        /// </summary>
        private void CloseAll(IAggregatedPosition aggregated)
            => _services.ClosePositionsService.ClosePositions(aggregated.SourcePositions.Where(Shows)
                                                                        .Select(p => new ClosePositionParameter(MethodNames.TradeWatchClose, p)).ToArray());

        /// <summary>
        /// The flag passed in is not used, because the two properties read the current mode from
        /// the provider.
        /// </summary>
        private void OnAggregatedModeChanged(bool enabled)
        {
            RaisePropertyChanged(nameof(IsShowingAggregatedPositions));
            RaisePropertyChanged(nameof(IsShowingPositionsTableView));
        }

        public void Dispose()
        {
            // Unhooks all three sources, then disposes the loading status and every row of both
            // lists, since those rows hold position handlers and status sources.
            _services.PositionRepository.Positions.Changed -= Refresh;
            _services.AggregatedPositionRepository.Positions.Changed -= RefreshAggregated;
            _services.AggregatedPositionStateProvider.Changed -= OnAggregatedModeChanged;
            LoadingStatusViewModel.Dispose();
            foreach (var row in _positions.OfType<IDisposable>().Concat(AggregatedPositions.OfType<IDisposable>()))
                row.Dispose();
        }
    }

    /// <summary>The trade app's positions tab: every open position; closing by filter can pick the symbols.</summary>
    [Export(typeof(MainPositionsTabViewModel), InstanceKind.PerDependency)]
    public class MainPositionsTabViewModel : PositionsTabViewModelBase
    {
        private readonly Func<ExtendedCloseFilteredPositionsViewModel> _closeFilteredFactory;

        /// <summary>
        /// The filter accepts every position.
        /// </summary>
        public MainPositionsTabViewModel(PositionsTabServices services, Func<ExtendedCloseFilteredPositionsViewModel> closeFilteredFactory) : base(services, _ => true)
            => _closeFilteredFactory = closeFilteredFactory;

        protected override ICloseFilteredPositionsViewModel CreateCloseFilteredPositionsViewModel() => _closeFilteredFactory();
    }

    /// <summary>A symbol screen's positions tab: that symbol's open positions.</summary>
    [Export(typeof(SymbolPositionsTabViewModel), InstanceKind.PerDependency)]
    public class SymbolPositionsTabViewModel : PositionsTabViewModelBase
    {
        private readonly Func<ISymbol, CloseFilteredPositionsViewModel> _closeFilteredFactory;

        /// <summary>
        /// The filter compares symbol names rather than symbol objects, so any position whose
        /// symbol has the same name appears; with a null symbol, only positions without a symbol
        /// name match.
        /// </summary>
        public SymbolPositionsTabViewModel(ISymbol symbol, PositionsTabServices services, Func<ISymbol, CloseFilteredPositionsViewModel> closeFilteredFactory)
            : base(services, p => p.Symbol?.Name == symbol?.Name)
        {
            Symbol = symbol;
            _closeFilteredFactory = closeFilteredFactory;
        }

        public ISymbol Symbol { get; }

        /// <summary>
        /// The close-by-filter screen is created already set to this tab's symbol.
        /// </summary>
        protected override ICloseFilteredPositionsViewModel CreateCloseFilteredPositionsViewModel() => _closeFilteredFactory(Symbol);
    }
}
