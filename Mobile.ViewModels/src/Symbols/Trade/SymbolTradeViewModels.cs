/*
 * Builds a symbol's trade panel from the symbol, its info view model and the trade and navigation
 * services. The panel's constructor creates one quotes view model that the header and the quick
 * trade buttons share. It wires the regular, pending and long-tap buttons to navigate to order
 * screens made by the order factory. A short tap on an order kind only changes the pending panel's
 * kind and re-raises the flags that depend on it. Disposing the panel disposes the shared quotes
 * and the info it was given.
 */
using System;
using Common.Domain.Symbols;
using Common.Domain.Traders;
using Common.Domain.Trading;
using Common.Domain.Trading.Parameters;
using Core.Binding.Core;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.Symbols.Trade.QuickTrade;
using Mobile.ViewModels.Symbols.Trade.RegularTrade;

namespace Mobile.ViewModels.Symbols.Trade
{
    /// <summary>The head of a symbol's trade panel: its info and quotes.</summary>
    public interface ISymbolTradeHeaderViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        SymbolInfoViewModel InfoViewModel { get; }

        SymbolQuotesViewModel QuotesViewModel { get; }

        FavoriteButtonStatus FavoriteButtonStatus { get; }

        StatusButtonStatus StatusButtonStatus { get; }
    }

    /// <summary>Whether the header's star (watchlist membership) is offered.</summary>
    public enum FavoriteButtonStatus
    {
        NotSupported,
        Enabled
    }

    /// <summary>Whether the header's status icon is shown: not before the symbol's status is known.</summary>
    public enum StatusButtonStatus
    {
        Pending,
        Refreshed
    }

    /// <summary>
    /// Holds no state of its own: both button states are computed from the info view model on each
    /// read.
    /// </summary>
    public sealed class SymbolTradeHeaderViewModel : NotifyPropertyChangedBase, ISymbolTradeHeaderViewModel
    {
        public SymbolTradeHeaderViewModel(SymbolInfoViewModel infoViewModel, SymbolQuotesViewModel quotesViewModel)
        {
            InfoViewModel = infoViewModel;
            QuotesViewModel = quotesViewModel;
        }

        public SymbolInfoViewModel InfoViewModel { get; }

        public SymbolQuotesViewModel QuotesViewModel { get; }

        /// <summary>
        /// The star is offered exactly when the info view model was given a watchlist repository.
        /// </summary>
        public FavoriteButtonStatus FavoriteButtonStatus => InfoViewModel.IsWatchlistSupported ? FavoriteButtonStatus.Enabled : FavoriteButtonStatus.NotSupported;

        /// <summary>
        /// Pending until the info's status source has a value; with no status source Status is
        /// null, so this stays Pending.
        /// </summary>
        public StatusButtonStatus StatusButtonStatus => InfoViewModel.Status == null ? StatusButtonStatus.Pending : StatusButtonStatus.Refreshed;
    }

    /// <summary>A symbol's trade buttons: quick trade (one tap sends) or regular (a tap opens the order screen).</summary>
    public interface ISymbolTradeViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        bool IsQuickTradeEnabled { get; }

        ISymbolQuickTradeViewModel QuickTradeViewModel { get; }

        ISymbolRegularTradeViewModel RegularTradeViewModel { get; }
    }

    /// <summary>The trade panel with its header and the order kinds it opens.</summary>
    public interface ISymbolTradeWithInfoViewModel : ISymbolTradeViewModel
    {
        ISymbolTradeHeaderViewModel SymbolTradeHeaderViewModel { get; }

        IMobileCommand MarketOrderCommand { get; }

        IMobileCommand LimitOrderCommand { get; }

        IMobileCommand StopOrderCommand { get; }

        IMobileCommand StopLimitOrderCommand { get; }

        IMobileCommand NavigateToNewOrderScreenCommand { get; }

        /// <summary>The panel's market buttons (this panel itself).</summary>
        ISymbolTradeViewModel TradeViewModel { get; }

        IMobileCommand MarketOrderLongTapCommand { get; }

        IMobileCommand LimitOrderLongTapCommand { get; }

        IMobileCommand StopOrderLongTapCommand { get; }

        IMobileCommand StopLimitOrderLongTapCommand { get; }

        /// <summary>True while the market buttons are shown; a tap on a pending kind shows the pending panel instead.</summary>
        bool ShowMarketOrder { get; }

        bool ShowAdvanced { get; }

        bool LimitOrderSelected { get; }

        bool StopOrderSelected { get; }

        bool StopLimitOrderSelected { get; }

        SymbolPendingOrderViewModel PendingOrderViewModel { get; }
    }

    /// <summary>
    /// A symbol's trade panel: the quick trade buttons send market orders at once, the regular ones
    /// and the order kind buttons open the order screen on that side and kind.
    /// </summary>
    public sealed class SymbolTradeWithInfoViewModel : NotifyPropertyChangedBase, ISymbolTradeWithInfoViewModel, IDisposable
    {
        public SymbolTradeWithInfoViewModel(ISymbol symbol, QuickTradeSettings quickTrade, SymbolInfoViewModel info, ITradeCommandFactory tradeCommandFactory,
                                            ITradingCommandService tradingCommandService, INavigationService navigationService,
                                            ICreateOrderViewModelFactory createOrderFactory)
        {
            // Null settings give false; otherwise the settings decide for each symbol.
            IsQuickTradeEnabled = quickTrade?.IsQuickTrade(symbol) == true;
            // The symbol itself serves as the quote source. This single instance feeds both the
            // header and the quick trade buttons, so they show the same prices, and it is released
            // in Dispose.
            var quotes = new SymbolQuotesViewModel(symbol);
            SymbolTradeHeaderViewModel = new SymbolTradeHeaderViewModel(info, quotes);
            QuickTradeViewModel = new SymbolQuickTradeViewModel(symbol, quotes, tradeCommandFactory, tradingCommandService, quickTrade);
            // A regular buy or sell button opens the order screen for that side, through the
            // factory's overload that takes only the symbol and the side.
            RegularTradeViewModel = new SymbolRegularTradeViewModel(info,
                side => navigationService.Navigate(createOrderFactory.Create(symbol, side)));
            // A local helper that builds a long-tap command opening the order screen for the given
            // kind, always on the Buy side.
            IMobileCommand Open(NewOrderKind kind) => new MobileCommand(() => navigationService.Navigate(createOrderFactory.Create(symbol, TradeSide.Buy, kind)));
            // The pending panel passes the side and kind the user chose, and both go to the order
            // screen.
            PendingOrderViewModel = new SymbolPendingOrderViewModel(symbol, (side, kind) => navigationService.Navigate(createOrderFactory.Create(symbol, side, kind)));
            // Short taps only select a kind; they open no screen themselves.
            MarketOrderCommand = new MobileCommand(() => Select(NewOrderKind.Market));
            LimitOrderCommand = new MobileCommand(() => Select(NewOrderKind.Limit));
            StopOrderCommand = new MobileCommand(() => Select(NewOrderKind.Stop));
            StopLimitOrderCommand = new MobileCommand(() => Select(NewOrderKind.StopLimit));
            MarketOrderLongTapCommand = Open(NewOrderKind.Market);
            LimitOrderLongTapCommand = Open(NewOrderKind.Limit);
            StopOrderLongTapCommand = Open(NewOrderKind.Stop);
            StopLimitOrderLongTapCommand = Open(NewOrderKind.StopLimit);
            // The same instance as the market long tap, so it opens a Buy market order screen.
            NavigateToNewOrderScreenCommand = MarketOrderLongTapCommand;
        }

        /// <summary>A tap on an order kind: market shows the market buttons, a pending kind the pending panel for it.</summary>
        private void Select(NewOrderKind kind)
        {
            // The pending panel is the one place the selection lives. The four flags below are
            // read from it and have no setters, so they are re-raised by hand. For example, a tap
            // on Stop makes ShowMarketOrder false and StopOrderSelected true.
            PendingOrderViewModel.Kind = kind;
            RaisePropertyChanged(nameof(ShowMarketOrder));
            RaisePropertyChanged(nameof(LimitOrderSelected));
            RaisePropertyChanged(nameof(StopOrderSelected));
            RaisePropertyChanged(nameof(StopLimitOrderSelected));
        }

        /// <summary>
        /// The panel is its own trade view model, so a binding to TradeViewModel reaches the same
        /// quick and regular buttons.
        /// </summary>
        public ISymbolTradeViewModel TradeViewModel => this;

        public IMobileCommand MarketOrderLongTapCommand { get; }

        public IMobileCommand LimitOrderLongTapCommand { get; }

        public IMobileCommand StopOrderLongTapCommand { get; }

        public IMobileCommand StopLimitOrderLongTapCommand { get; }

        /// <summary>
        /// At most one of this and the three selected flags is true, since all four compare the
        /// same Kind with different values.
        /// </summary>
        public bool ShowMarketOrder => PendingOrderViewModel.Kind == NewOrderKind.Market;

        /// <summary>No advanced (full order screen) section is folded into this panel.</summary>
        public bool ShowAdvanced => false;

        public bool LimitOrderSelected => PendingOrderViewModel.Kind == NewOrderKind.Limit;

        public bool StopOrderSelected => PendingOrderViewModel.Kind == NewOrderKind.Stop;

        public bool StopLimitOrderSelected => PendingOrderViewModel.Kind == NewOrderKind.StopLimit;

        public SymbolPendingOrderViewModel PendingOrderViewModel { get; }

        public bool IsQuickTradeEnabled { get; }

        public ISymbolQuickTradeViewModel QuickTradeViewModel { get; }

        public ISymbolRegularTradeViewModel RegularTradeViewModel { get; }

        public ISymbolTradeHeaderViewModel SymbolTradeHeaderViewModel { get; }

        public IMobileCommand MarketOrderCommand { get; }

        public IMobileCommand LimitOrderCommand { get; }

        public IMobileCommand StopOrderCommand { get; }

        public IMobileCommand StopLimitOrderCommand { get; }

        public IMobileCommand NavigateToNewOrderScreenCommand { get; }

        public void Dispose()
        {
            // The quotes were created by this panel, but the info came from the caller. Disposing
            // the info unsubscribes its handlers and disposes its status source, so the info must
            // not be used after the panel is disposed.
            SymbolTradeHeaderViewModel.QuotesViewModel.Dispose();
            SymbolTradeHeaderViewModel.InfoViewModel.Dispose();
        }
    }
}
