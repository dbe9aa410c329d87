/*
 * Puts the current account's positions and pending orders for one symbol on the chart's price
 * panel and drives the tools panels for the picked label. Repository changes are filtered by
 * symbol on the raising thread; the filtered lists are then handed to the UI thread, where Show
 * reconciles the labels with them. Show also reruns when chart options change. The label
 * collection's TopItem is the pick: when it changes, each label's IsPicked flag is updated and the
 * position tools reset. The tools act only on the current pick, through the shared services.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Common.Domain.Symbols;
using Common.Domain.Trade.Calculations;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Orders;
using Common.Domain.Trading.Parameters;
using Common.Domain.Trading.Positions;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Apps.TradeApp.Orders.Modify;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.Protections;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Chart.Trades
{
    /// <summary>The repositories and trade commands of the trade app that the chart's positions and orders act through.</summary>
    [Export(typeof(ChartTradesServices))]
    public sealed class ChartTradesServices
    {
        public ChartTradesServices(IPositionRepository positionRepository, IPendingOrderRepository pendingOrderRepository, ITradeCommandFactory tradeCommandFactory,
            ITradingCommandService tradingCommandService, IPositionProfitsCalculationService profitsCalculation, INavigationService navigationService,
            Func<IPosition, ModifyPositionTabbedViewModel> modifyPositionViewModelFactory, IModifyPendingOrderViewModelFactory modifyPendingOrderViewModelFactory,
            IModifyPositionProtectionViewModelFactory protectionFactory, IUIThreadDispatcher uiThread)
        {
            ProtectionFactory = protectionFactory;
            PositionRepository = positionRepository;
            PendingOrderRepository = pendingOrderRepository;
            TradeCommandFactory = tradeCommandFactory;
            TradingCommandService = tradingCommandService;
            ProfitsCalculation = profitsCalculation;
            NavigationService = navigationService;
            ModifyPositionViewModelFactory = modifyPositionViewModelFactory;
            ModifyPendingOrderViewModelFactory = modifyPendingOrderViewModelFactory;
            UIThread = uiThread;
        }

        public IPositionRepository PositionRepository { get; }
        public IPendingOrderRepository PendingOrderRepository { get; }
        public ITradeCommandFactory TradeCommandFactory { get; }
        public ITradingCommandService TradingCommandService { get; }
        public IPositionProfitsCalculationService ProfitsCalculation { get; }
        public INavigationService NavigationService { get; }
        public Func<IPosition, ModifyPositionTabbedViewModel> ModifyPositionViewModelFactory { get; }
        public IModifyPendingOrderViewModelFactory ModifyPendingOrderViewModelFactory { get; }
        public IModifyPositionProtectionViewModelFactory ProtectionFactory { get; }
        public IUIThreadDispatcher UIThread { get; }

        /// <summary>
        /// Null when the trade is neither a position nor an order, or when its symbol has no digits
        /// info.
        /// </summary>
        public decimal? PipSize(ChartTradeViewModel trade) => Symbol(trade)?.DigitsInfo?.PipSize;
        /// <summary>
        /// Falls back to 5 digits when no symbol or digits info is found.
        /// </summary>
        public int Digits(ChartTradeViewModel trade) => Symbol(trade)?.DigitsInfo?.Digits ?? 5;

        /// <summary>
        /// Positions are checked first, then pending orders; any other label type yields null.
        /// </summary>
        private static ISymbol Symbol(ChartTradeViewModel trade) => (trade as ChartPositionViewModel)?.Position.Symbol ?? (trade as ChartPendingOrderViewModel)?.Order.Symbol;
    }

    /// <summary>
    /// The current account's positions and pending orders of the chart's symbol, as labels of the price panel while the chart's
    /// Positions (Deals) and Orders options are on; they follow the repositories (opened, closed, filled, cancelled, another account).
    /// The label picked on the chart gives the tools panels their position or order: edit, double, reverse and close a position
    /// as its screen does; edit and cancel an order.
    /// </summary>
    public sealed class ChartTradesViewModel : IDisposable
    {
        private readonly ISymbol _symbol;
        private readonly ChartTradesServices _services;
        private readonly ChartViewModel _chart;
        private readonly ChartPriceScrollablesViewModel _labels;
        /// <summary>
        /// Keyed by the position or order object itself. A label lives only while its key is among
        /// the wanted trades.
        /// </summary>
        private readonly Dictionary<object, ChartTradeViewModel> _shown = new();
        /// <summary>
        /// These lists are replaced whole on the UI thread and never edited in place.
        /// </summary>
        private List<IPosition> _positions = new();
        private List<IOrder> _orders = new();
        /// <summary>
        /// Backing field for Refusal; null means there is nothing to show.
        /// </summary>
        private string _refusal;

        public ChartTradesViewModel(ISymbol symbol, ChartTradesServices services, ChartViewModel chart)
        {
            _symbol = symbol;
            _services = services;
            _chart = chart;
            // The cast requires the main panel's scrollables to be the concrete label collection;
            // any other type throws here.
            _labels = (ChartPriceScrollablesViewModel)chart.MainPanelViewModel.ChartPriceScrollables;
            PositionTools = new ChartPositionToolsPanelViewModel(this);
            OrderTools = new ChartOrderToolsPanelViewModel(this);
            services.PositionRepository.Positions.Changed += OnTradesChanged;
            services.PendingOrderRepository.Items.Changed += OnTradesChanged;
            chart.ChartOptionsViewModel.PropertyChanged += OnOptionsChanged;
            _labels.PropertyChanged += OnPickChanged;
            // Loads the current trades so the labels appear without waiting for a repository
            // change.
            OnTradesChanged();
        }

        public ChartPositionToolsPanelViewModel PositionTools { get; }
        public ChartOrderToolsPanelViewModel OrderTools { get; }
        public ChartTradesServices Services => _services;
        public ChartPositionViewModel PickedPosition => _labels.TopItem as ChartPositionViewModel;
        public ChartPendingOrderViewModel PickedOrder => _labels.TopItem as ChartPendingOrderViewModel;

        /// <summary>The change the chart refused last, told over the chart until it is hidden (null: none).</summary>
        public string Refusal
        {
            get => _refusal;
            // RefusalChanged is raised on every set, even when the value does not change.
            set
            {
                _refusal = value;
                RefusalChanged?.Invoke();
            }
        }

        public event Action RefusalChanged;

        /// <summary>The repositories raise off the UI thread: the symbol's trades are read there, the labels change on the UI thread.</summary>
        private void OnTradesChanged()
        {
            // Positions match by symbol name. Orders use their own SymbolName first and fall back
            // to their symbol's name.
            var positions = _services.PositionRepository.Positions.Where(p => p.Symbol?.Name == _symbol.Name).ToList();
            var orders = _services.PendingOrderRepository.Items.Where(o => (o.SymbolName ?? o.Symbol?.Name) == _symbol.Name).ToList();
            // Assigning and showing together on the UI thread means Show never sees the new
            // positions with the old orders.
            _services.UIThread.ExecuteAsync(() =>
            {
                _positions = positions;
                _orders = orders;
                Show();
            });
        }

        private void OnOptionsChanged(object sender, PropertyChangedEventArgs e) => Show();

        private void Show()
        {
            var options = _chart.ChartOptionsViewModel.Options;
            // Positions are included only while Deals is on, orders only while Orders is on.
            // Example: with Deals on, Orders off, 2 positions and 1 order, the list holds the 2
            // positions and the order's label is removed.
            var wanted = (options.HasFlag(ChartOption.Deals) ? _positions.Cast<object>() : Enumerable.Empty<object>())
                .Concat(options.HasFlag(ChartOption.Orders) ? _orders : Enumerable.Empty<object>()).ToList();
            // The keys are copied first because _shown is modified inside the loop.
            foreach (var trade in _shown.Keys.Except(wanted).ToList())
            {
                // The key is removed last, since both earlier lines look the label up by it.
                _shown[trade].Dispose();
                _labels.Remove(_shown[trade]);
                _shown.Remove(trade);
            }

            var panel = _chart.MainPanelViewModel;
            // The Where filter is checked lazily for each item while _shown is growing, so a trade
            // listed twice gets only one label.
            foreach (var trade in wanted.Where(t => !_shown.ContainsKey(t)))
            {
                _shown[trade] = trade is IPosition position
                    ? new ChartPositionViewModel(position, _services, panel.PanelContext, panel.ColorsViewModel)
                    : new ChartPendingOrderViewModel((IOrder)trade, _services, panel.PanelContext, panel.ColorsViewModel);
                // A label's refusal becomes the chart's Refusal, which raises RefusalChanged.
                _shown[trade].Tell = refusal => Refusal = refusal;
                _labels.Add(_shown[trade]);
            }
        }

        /// <summary>The picked label is expanded (and shows its ready-to-create protections); the tools follow it.</summary>
        private void OnPickChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other property changes of the label collection are ignored.
            if (e.PropertyName != nameof(ChartPriceScrollablesViewModel.TopItem))
                return;
            // At most one label is picked: the one equal to TopItem. If TopItem is null, none is
            // picked.
            foreach (var trade in _shown.Values)
                trade.IsPicked = trade == _labels.TopItem;
            // Resets the pending close confirmation so a new pick must be asked again. The order
            // tools have no state to reset.
            PositionTools.Refresh();
        }

        public void Dispose()
        {
            _services.PositionRepository.Positions.Changed -= OnTradesChanged;
            _services.PendingOrderRepository.Items.Changed -= OnTradesChanged;
            _chart.ChartOptionsViewModel.PropertyChanged -= OnOptionsChanged;
            _labels.PropertyChanged -= OnPickChanged;
            // Disposes the labels still shown; it does not remove them from the label collection.
            foreach (var trade in _shown.Values)
                trade.Dispose();
        }
    }

    /// <summary>
    /// The picked position's tools: Edit opens its screen; Double and Reverse as that screen does them; Close asks on the first tap
    /// and closes on the second (a double tap closes at once). No share service is made for positions, so Share is hidden.
    /// </summary>
    public sealed class ChartPositionToolsPanelViewModel : NotifyPropertyChangedBase, IChartPositionToolsPanelViewModel
    {
        private readonly ChartTradesViewModel _trades;
        private bool _isCloseAsked;

        /// <summary>
        /// Every command goes through OnPicked, so with no picked position a tap does nothing.
        /// </summary>
        public ChartPositionToolsPanelViewModel(ChartTradesViewModel trades)
        {
            _trades = trades;
            var services = trades.Services;
            EditCommand = OnPicked(p => services.NavigationService.Navigate(services.ModifyPositionViewModelFactory(p)));
            DoubleCommand = OnPicked(p => Run(services.TradeCommandFactory.DoubleMarketOrderCommand(new DoubleMarketOrderParameter(MethodNames.ModifyPositionOnChartDouble, p))));
            ReverseCommand = OnPicked(p => Run(services.TradeCommandFactory.ReverseMarketOrderCommand(new ReverseMarketOrderParameter(MethodNames.ModifyPositionOnChartReverse, p))));
            CloseDoubleTapCommand = OnPicked(Close);
            // The first single tap only sets the flag. The next one, with no Refresh in between,
            // closes the position.
            CloseSingleTapCommand = OnPicked(p =>
            {
                if (_isCloseAsked)
                    Close(p);
                else
                    _isCloseAsked = true;
            });
        }

        public bool IsShareVisible => false;
        public IMobileCommand CloseSingleTapCommand { get; }
        public IMobileCommand CloseDoubleTapCommand { get; }
        public IMobileCommand DoubleCommand { get; }
        public IMobileCommand EditCommand { get; }
        public IMobileCommand ReverseCommand { get; }
        /// <summary>
        /// CanExecute always returns false, so Share can never run.
        /// </summary>
        public IMobileCommand ShareCommand { get; } = new MobileCommand(() => { }, () => false);

        /// <summary>Another pick asks again before closing.</summary>
        public void Refresh() => _isCloseAsked = false;

        private void Close(IPosition position)
        {
            // Clearing the flag first means the next close asks again, whichever command closed.
            _isCloseAsked = false;
            Run(_trades.Services.TradeCommandFactory.ClosePositionCommand(new ClosePositionParameter(MethodNames.ModifyPositionOnChartClose, position)));
        }

        /// <summary>
        /// Execution and the user notification are left to the trading command service.
        /// </summary>
        private void Run(ITradeCommand command) => _trades.Services.TradingCommandService.ExecuteCommandWithNotification(command);

        /// <summary>
        /// The picked position is read when the command runs, not when it is built.
        /// </summary>
        private MobileCommand OnPicked(Action<IPosition> action) => new(() =>
        {
            if (_trades.PickedPosition is { } picked)
                action(picked.Position);
        });
    }

    /// <summary>The picked order's tools: Edit opens its modify screen, Cancel cancels it. No share service is made for orders, so Share is hidden.</summary>
    public sealed class ChartOrderToolsPanelViewModel : NotifyPropertyChangedBase, IChartOrderToolsPanelViewModel
    {
        public ChartOrderToolsPanelViewModel(ChartTradesViewModel trades)
        {
            var services = trades.Services;
            EditCommand = new MobileCommand(() =>
            {
                if (trades.PickedOrder is { } picked)
                    services.NavigationService.Navigate(services.ModifyPendingOrderViewModelFactory.Create(picked.Order));
            });
            // Cancellation is left to the picked label; nothing happens when no order is picked.
            CancelCommand = new MobileCommand(() => trades.PickedOrder?.Cancel());
        }

        public bool IsShareVisible => false;
        public IMobileCommand CancelCommand { get; }
        public IMobileCommand EditCommand { get; }
        /// <summary>
        /// As with positions, CanExecute is always false.
        /// </summary>
        public IMobileCommand ShareCommand { get; } = new MobileCommand(() => { }, () => false);
    }
}
