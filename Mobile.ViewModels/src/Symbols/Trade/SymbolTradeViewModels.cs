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
    }

    public sealed class SymbolTradeHeaderViewModel : NotifyPropertyChangedBase, ISymbolTradeHeaderViewModel
    {
        public SymbolTradeHeaderViewModel(SymbolInfoViewModel infoViewModel, SymbolQuotesViewModel quotesViewModel)
        {
            InfoViewModel = infoViewModel;
            QuotesViewModel = quotesViewModel;
        }

        public SymbolInfoViewModel InfoViewModel { get; }

        public SymbolQuotesViewModel QuotesViewModel { get; }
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
    }

    /// <summary>
    /// A symbol's trade panel: the quick trade buttons send market orders at once, the regular ones
    /// and the order kind buttons open the order screen on that side and kind.
    /// </summary>
    public sealed class SymbolTradeWithInfoViewModel : NotifyPropertyChangedBase, ISymbolTradeWithInfoViewModel, IDisposable
    {
        public SymbolTradeWithInfoViewModel(ISymbol symbol, bool isQuickTradeEnabled, SymbolInfoViewModel info, ITradeCommandFactory tradeCommandFactory,
                                            ITradingCommandService tradingCommandService, INavigationService navigationService,
                                            ICreateOrderViewModelFactory createOrderFactory)
        {
            IsQuickTradeEnabled = isQuickTradeEnabled;
            var quotes = new SymbolQuotesViewModel(symbol);
            SymbolTradeHeaderViewModel = new SymbolTradeHeaderViewModel(info, quotes);
            QuickTradeViewModel = new SymbolQuickTradeViewModel(symbol, quotes, tradeCommandFactory, tradingCommandService);
            RegularTradeViewModel = new SymbolRegularTradeViewModel(info,
                side => navigationService.Navigate(createOrderFactory.Create(symbol, side)));
            IMobileCommand Open(NewOrderKind kind) => new MobileCommand(() => navigationService.Navigate(createOrderFactory.Create(symbol, TradeSide.Buy, kind)));
            MarketOrderCommand = Open(NewOrderKind.Market);
            LimitOrderCommand = Open(NewOrderKind.Limit);
            StopOrderCommand = Open(NewOrderKind.Stop);
            StopLimitOrderCommand = Open(NewOrderKind.StopLimit);
            NavigateToNewOrderScreenCommand = MarketOrderCommand;
        }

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
            SymbolTradeHeaderViewModel.QuotesViewModel.Dispose();
            SymbolTradeHeaderViewModel.InfoViewModel.Dispose();
        }
    }
}
