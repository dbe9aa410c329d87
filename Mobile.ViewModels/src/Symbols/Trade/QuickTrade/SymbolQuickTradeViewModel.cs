using Common.Domain.Symbols;
using Common.Domain.Traders;
using Common.Domain.Trading;
using Common.Domain.Trading.Parameters;
using Core.Binding.Core;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.SizeControl;

namespace Mobile.ViewModels.Symbols.Trade.QuickTrade
{
    /// <summary>Quick trade: a size and sell/buy buttons that send a market order at once.</summary>
    public interface ISymbolQuickTradeViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        SymbolQuotesViewModel QuotesViewModel { get; }

        ISizeViewModel SizeViewModel { get; }

        bool AllowEdit { get; }

        bool ShowMarketSentiments { get; }

        IMobileCommand SellCommand { get; }

        IMobileCommand BuyCommand { get; }

        IMobileCommand SellDoubleTapCommand { get; }

        IMobileCommand BuyDoubleTapCommand { get; }
    }

    /// <summary>
    /// Sends a market order of the entered size on a tap, without protections (the symbol
    /// window's quick trade); nothing is sent while the size is not valid.
    /// </summary>
    public sealed class SymbolQuickTradeViewModel : Mobile.ViewModels.Base.NotifyPropertyChangedBase, ISymbolQuickTradeViewModel
    {
        private readonly ISymbol _symbol;
        private readonly SizeViewModel _size;
        private readonly ITradeCommandFactory _tradeCommandFactory;
        private readonly ITradingCommandService _tradingCommandService;

        public SymbolQuickTradeViewModel(ISymbol symbol, SymbolQuotesViewModel quotes, ITradeCommandFactory tradeCommandFactory,
                                         ITradingCommandService tradingCommandService)
        {
            _symbol = symbol;
            QuotesViewModel = quotes;
            _size = new SizeViewModel(symbol, null);
            _tradeCommandFactory = tradeCommandFactory;
            _tradingCommandService = tradingCommandService;
            SellCommand = new MobileCommand(() => Trade(TradeSide.Sell), () => _size.Size != null && symbol.IsShortSellingEnabled);
            BuyCommand = new MobileCommand(() => Trade(TradeSide.Buy), () => _size.Size != null);
            SellDoubleTapCommand = SellCommand;
            BuyDoubleTapCommand = BuyCommand;
            _size.SizeChanged += () =>
            {
                ((MobileCommand)SellCommand).RaiseCanExecuteChanged();
                ((MobileCommand)BuyCommand).RaiseCanExecuteChanged();
            };
        }

        public SymbolQuotesViewModel QuotesViewModel { get; }

        public ISizeViewModel SizeViewModel => _size;

        public bool AllowEdit => true;

        public bool ShowMarketSentiments => false;

        public IMobileCommand SellCommand { get; }

        public IMobileCommand BuyCommand { get; }

        public IMobileCommand SellDoubleTapCommand { get; }

        public IMobileCommand BuyDoubleTapCommand { get; }

        private void Trade(TradeSide side)
        {
            var parameter = new MarketOrderParameter(MethodNames.SymbolWindow, side, _symbol, _size.Size, VwapCalculationMode.LiveData);
            _tradingCommandService.ExecuteCommandWithNotification(_tradeCommandFactory.CreateMarketOrderCommand(parameter));
        }
    }
}
