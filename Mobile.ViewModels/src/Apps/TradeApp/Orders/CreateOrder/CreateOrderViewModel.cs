/*
 * Builds the order screen for one symbol. The factory creates a fresh status message view model
 * per screen and passes it, with the shared services, to CreateOrderViewModel. That constructor
 * builds all four order tabs at once, gives each the requested side and preselects the tab of the
 * requested kind. The screen owns the tabs and the status view model and disposes them together.
 */
using System;
using System.Linq;
using Common.Domain.Symbols;
using Common.Domain.Time;
using Common.Domain.Traders;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Limit;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Stop;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.StopLimit;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.FluidOnBoardingRibbon;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    /// <summary>The kinds of order the order screen has a tab for, in tab order.</summary>
    public enum NewOrderKind
    {
        /// <summary>
        /// The values serve as indexes into the tab array, so their order must match the order in
        /// which the tabs are built.
        /// </summary>
        Market,
        Limit,
        Stop,
        StopLimit
    }

    /// <summary>
    /// The order screen of a symbol: one tab per kind of order, opened on the kind and side asked
    /// for, with the symbol's status line above.
    /// </summary>
    public sealed class CreateOrderViewModel : NotifyPropertyChangedBase, ITabbedPageViewModel, IDisposable
    {
        private ITabViewModel _selectedTabViewModel;

        public CreateOrderViewModel(ISymbol symbol, TradeSide tradeSide, NewOrderKind kind, NewOrderServices services, ITimeService timeService,
                                    SymbolStatusMessageViewModel symbolStatusMessageViewModel, IFluidOnBoardingRibbonViewModel fluidOnBoardingRibbonViewModel = null)
        {
            FluidOnBoardingRibbonViewModel = fluidOnBoardingRibbonViewModel;
            Symbol = symbol;
            SymbolStatusMessageViewModel = symbolStatusMessageViewModel;
            // Same order as NewOrderKind; every tab gets the same symbol and services, and the
            // pending ones also get the time service.
            INewOrderTabViewModel[] tabs =
            {
                new NewMarketOrderTabViewModel(symbol, services),
                new NewLimitPendingOrderTabViewModel(symbol, services, timeService),
                new NewStopPendingOrderTabViewModel(symbol, services, timeService),
                new NewStopLimitPendingOrderTabViewModel(symbol, services, timeService),
            };
            foreach (var tab in tabs)
            {
                // Set before the tab joins the collection, so every tab opens on the side that was
                // asked for.
                tab.TradeSide = tradeSide;
                ((UIThreadCollection<ITabViewModel>)TabViewModelCollection).Add(tab);
            }
            // Selects by index without raising a change, since nothing is bound yet; StopLimit (3)
            // picks the fourth tab.
            _selectedTabViewModel = tabs[(int)kind];
        }

        public string AnalyticScreenId => "CreateOrder";

        public ISymbol Symbol { get; }

        public ISymbolStatusMessageViewModel SymbolStatusMessageViewModel { get; }

        public IUIThreadCollection<ITabViewModel> TabViewModelCollection { get; } = new UIThreadCollection<ITabViewModel>();

        public IFluidOnBoardingRibbonViewModel FluidOnBoardingRibbonViewModel { get; }

        public ITabViewModel SelectedTabViewModel
        {
            get => _selectedTabViewModel;
            // SetProperty raises the change only when a different tab is set.
            set => SetProperty(ref _selectedTabViewModel, value);
        }

        public bool IsSwipeLocked => false;

        public bool ShowTabBar => true;

        public bool IsInitialized => true;

        /// <summary>
        /// Assumes the selected tab is an order tab; any other ITabViewModel set through
        /// SelectedTabViewModel makes this cast throw.
        /// </summary>
        public INewOrderTabViewModel SelectedOrderTab => (INewOrderTabViewModel)_selectedTabViewModel;

        public void Dispose()
        {
            // Only tabs that implement IDisposable are released; the status view model follows
            // when it is disposable.
            foreach (var tab in TabViewModelCollection.OfType<IDisposable>())
                tab.Dispose();
            (SymbolStatusMessageViewModel as IDisposable)?.Dispose();
        }
    }

    /// <summary>Opens the order screen of a symbol.</summary>
    public interface ICreateOrderViewModelFactory
    {
        /// <summary>
        /// Market is the kind used when the caller names none.
        /// </summary>
        CreateOrderViewModel Create(ISymbol symbol, TradeSide tradeSide, NewOrderKind kind = NewOrderKind.Market);
    }

    [Export(typeof(ICreateOrderViewModelFactory))]
    public sealed class CreateOrderViewModelFactory : ICreateOrderViewModelFactory
    {
        private readonly NewOrderServices _services;
        private readonly ITimeService _timeService;
        private readonly Common.Domain.Symbols.SymbolStatus.ISymbolStatusHeavyValueSourceFactory _symbolStatusFactory;
        private readonly IFluidOnBoardingRibbonViewModel _fluidOnBoardingRibbonViewModel;

        public CreateOrderViewModelFactory(NewOrderServices services, ITimeService timeService,
                                           Common.Domain.Symbols.SymbolStatus.ISymbolStatusHeavyValueSourceFactory symbolStatusFactory,
                                           IFluidOnBoardingRibbonViewModel fluidOnBoardingRibbonViewModel)
        {
            _fluidOnBoardingRibbonViewModel = fluidOnBoardingRibbonViewModel;
            _services = services;
            _timeService = timeService;
            _symbolStatusFactory = symbolStatusFactory;
        }

        /// <summary>
        /// Each call builds a new screen with its own status source created from the symbol; all
        /// screens from this factory share the one ribbon view model.
        /// </summary>
        public CreateOrderViewModel Create(ISymbol symbol, TradeSide tradeSide, NewOrderKind kind = NewOrderKind.Market) =>
            new CreateOrderViewModel(symbol, tradeSide, kind, _services, _timeService, new SymbolStatusMessageViewModel(_symbolStatusFactory.Create(symbol)),
                _fluidOnBoardingRibbonViewModel);
    }
}
