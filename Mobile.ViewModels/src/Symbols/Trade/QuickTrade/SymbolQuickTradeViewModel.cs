/*
 * Wires the quick trade panel's sell and buy commands for one symbol. Each side has a single-tap
 * and a double-tap command, so the view binds both gestures; only the command matching the
 * configured tap mode trades, and the other does nothing. All four are enabled only while the size
 * control holds a size, and the sell ones only when the symbol allows short selling. A size change
 * re-raises all four can-execute states. A trade builds its order from the quick trade settings
 * when they give one, else a plain market order, and sends it through the trading command service
 * with a notification.
 */
using Common.Domain.Symbols;
using Common.Domain.Traders;
using Common.Domain.Trading;
using Common.Domain.Trading.Parameters;
using Core.Binding.Core;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.QuickTrade;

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
    /// Sends a market order of the entered size with the quick trade settings' market range and protections
    /// (the symbol window's quick trade), on the first tap in single tap mode, else on the second (without
    /// settings, on the first and plain); nothing is sent while the size is not valid.
    /// </summary>
    public sealed class SymbolQuickTradeViewModel : Mobile.ViewModels.Base.NotifyPropertyChangedBase, ISymbolQuickTradeViewModel
    {
        private readonly ISymbol _symbol;
        private readonly SizeViewModel _size;
        private readonly ITradeCommandFactory _tradeCommandFactory;
        private readonly ITradingCommandService _tradingCommandService;
        private readonly QuickTradeSettings _settings;
        private readonly TapTradeMode _tapTradeMode;

        public SymbolQuickTradeViewModel(ISymbol symbol, SymbolQuotesViewModel quotes, ITradeCommandFactory tradeCommandFactory,
                                         ITradingCommandService tradingCommandService, QuickTradeSettings settings = null)
        {
            _symbol = symbol;
            QuotesViewModel = quotes;
            _size = new SizeViewModel(symbol, null);
            _tradeCommandFactory = tradeCommandFactory;
            _tradingCommandService = tradingCommandService;
            _settings = settings;
            // Without settings the mode is Instant: the single-tap commands trade and the
            // double-tap ones do nothing.
            _tapTradeMode = settings?.TapTradeMode ?? TapTradeMode.Instant;
            SellCommand = Command(TradeSide.Sell, TapTradeMode.Instant);
            BuyCommand = Command(TradeSide.Buy, TapTradeMode.Instant);
            SellDoubleTapCommand = Command(TradeSide.Sell, TapTradeMode.DoubleTap);
            BuyDoubleTapCommand = Command(TradeSide.Buy, TapTradeMode.DoubleTap);
            // The cast below holds because Command always returns a MobileCommand.
            _size.SizeChanged += () =>
            {
                foreach (var command in new[] { SellCommand, BuyCommand, SellDoubleTapCommand, BuyDoubleTapCommand })
                    ((MobileCommand)command).RaiseCanExecuteChanged();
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

        /// <summary>
        /// tradesIn is the tap mode this command stands for. With mode DoubleTap, BuyCommand runs
        /// but does nothing, and BuyDoubleTapCommand places the buy.
        /// </summary>
        private IMobileCommand Command(TradeSide side, TapTradeMode tradesIn) => new MobileCommand(() =>
        {
            if (_tapTradeMode == tradesIn)
                Trade(side);
        }, () => _size.Size != null && (side == TradeSide.Buy || _symbol.IsShortSellingEnabled));

        private void Trade(TradeSide side)
        {
            // The fallback covers both missing settings and settings whose MarketOrder gives null;
            // it is then a plain market order priced from live data.
            var parameter = _settings?.MarketOrder(MethodNames.SymbolWindow, side, _symbol, _size.Size)
                ?? new MarketOrderParameter(MethodNames.SymbolWindow, side, _symbol, _size.Size, VwapCalculationMode.LiveData);
            // A MarketRangeOrderParameter gets the range order command; any other parameter goes
            // out as a plain market order.
            _tradingCommandService.ExecuteCommandWithNotification(parameter is MarketRangeOrderParameter range
                ? _tradeCommandFactory.CreateMarketRangeOrderCommand(range) : _tradeCommandFactory.CreateMarketOrderCommand(parameter));
        }
    }
}
