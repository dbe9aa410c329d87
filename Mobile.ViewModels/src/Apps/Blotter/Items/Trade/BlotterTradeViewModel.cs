/*
 * Builds the trade panel of blotter signals. BlotterTradeViewModel keeps the signal's symbol,
 * side, protection prices and method name. It owns a size model for the symbol and exposes four
 * commands, one for each side and tap mode. A command is enabled only on the panel's own side and
 * while a size is set. It trades through the target trading service only when the panel's tap mode
 * is the one it stands for. The factory supplies the tap mode and the trading service.
 */
using System.ComponentModel;
using Common.Domain.Symbols;
using Common.Domain.Traders;
using Common.Domain.Trading.Signals.Common;
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Symbols;

namespace Mobile.ViewModels.Apps.Blotter.Items.Trade
{
    /// <summary>
    /// The trade panel of a signal (a chart pattern, a broker's trade idea): a size and the button
    /// of the signal's side, with the signal's stop loss and take profit.
    /// </summary>
    public interface IBlotterTradeViewModel : INotifyPropertyChanged
    {
        ISizeViewModelWithDescription SizeViewModel { get; }

        SymbolQuotesViewModel QuotesViewModel { get; }

        TradeSide TradeSide { get; }

        TapTradeMode TapTradeMode { get; }

        IMobileCommand SellSingleTapCommand { get; }

        IMobileCommand SellDoubleTapCommand { get; }

        IMobileCommand BuySingleTapCommand { get; }

        IMobileCommand BuyDoubleTapCommand { get; }
    }

    /// <summary>
    /// Trades through the target trading service (market order, then the protections checked and
    /// set as absolute prices). In instant mode a single tap trades; otherwise it takes a double tap
    /// (the single tap does nothing, so the button stays enabled for the second tap).
    /// </summary>
    public sealed class BlotterTradeViewModel : NotifyPropertyChangedBase, IBlotterTradeViewModel
    {
        private readonly ISymbol _symbol;
        private readonly SizeViewModel _size;
        private readonly ITargetTradingService _targetTradingService;
        /// <summary>
        /// Either price may be null; both go to TradeAsync as given.
        /// </summary>
        private readonly decimal? _stopLossPrice;
        private readonly decimal? _takeProfitPrice;
        /// <summary>
        /// Sent with each trade; callers pass a MethodNames value such as
        /// BlotterCustomBrokerMessage.
        /// </summary>
        private readonly string _methodName;

        public BlotterTradeViewModel(ISymbol symbol, TradeSide tradeSide, decimal? stopLossPrice, decimal? takeProfitPrice, string methodName,
                                     TapTradeMode tapTradeMode, ITargetTradingService targetTradingService)
        {
            _symbol = symbol;
            TradeSide = tradeSide;
            _stopLossPrice = stopLossPrice;
            _takeProfitPrice = takeProfitPrice;
            _methodName = methodName;
            TapTradeMode = tapTradeMode;
            _targetTradingService = targetTradingService;
            // The panel's own size model for the symbol. SizeViewModel wraps it for display, and
            // Command reads its Size at each tap.
            _size = new SizeViewModel(symbol, null);
            SizeViewModel = new SizeViewModelWithDescription(_size);
            QuotesViewModel = new SymbolQuotesViewModel(symbol);
            // All four commands exist whatever the side and tap mode; Command decides which of
            // them can act.
            SellSingleTapCommand = Command(TradeSide.Sell, TapTradeMode.Instant);
            SellDoubleTapCommand = Command(TradeSide.Sell, TapTradeMode.DoubleTap);
            BuySingleTapCommand = Command(TradeSide.Buy, TapTradeMode.Instant);
            BuyDoubleTapCommand = Command(TradeSide.Buy, TapTradeMode.DoubleTap);
            // Each command's CanExecute reads the size, so a size change must re-raise it on all
            // four. The cast holds because Command creates each one as a MobileCommand.
            _size.SizeChanged += () =>
            {
                foreach (var command in new[] { SellSingleTapCommand, SellDoubleTapCommand, BuySingleTapCommand, BuyDoubleTapCommand })
                    ((MobileCommand)command).RaiseCanExecuteChanged();
            };
        }

        public ISizeViewModelWithDescription SizeViewModel { get; }

        public SymbolQuotesViewModel QuotesViewModel { get; }

        public TradeSide TradeSide { get; }

        public TapTradeMode TapTradeMode { get; }

        public IMobileCommand SellSingleTapCommand { get; }

        public IMobileCommand SellDoubleTapCommand { get; }

        public IMobileCommand BuySingleTapCommand { get; }

        public IMobileCommand BuyDoubleTapCommand { get; }

        /// <summary>
        /// Example: a Buy panel in DoubleTap mode with a size set. BuySingleTap is enabled but does
        /// nothing, BuyDoubleTap trades, and both Sell commands stay disabled. A null size disables
        /// all four.
        /// </summary>
        private IMobileCommand Command(TradeSide side, TapTradeMode tradesIn) => new MobileCommand(() =>
        {
            if (TapTradeMode == tradesIn)
                _targetTradingService.TradeAsync(side, _symbol, _size.Size, _stopLossPrice, _takeProfitPrice, false, _methodName);
        }, () => side == TradeSide && _size.Size != null);
    }

    /// <summary>Creates the trade panel of a signal.</summary>
    public interface IBlotterTradeViewModelFactory
    {
        BlotterTradeViewModel Create(ISymbol symbol, TradeSide tradeSide, decimal? stopLossPrice, decimal? takeProfitPrice, string methodName);
    }

    /// <summary>
    /// Exported as the IBlotterTradeViewModelFactory that BlotterItemContext receives.
    /// </summary>
    [Export(typeof(IBlotterTradeViewModelFactory))]
    public sealed class BlotterTradeViewModelFactory : IBlotterTradeViewModelFactory
    {
        private readonly ITargetTradingService _targetTradingService;
        private readonly QuickTradeSettings _quickTrade;

        /// <summary>
        /// Create reads the tap mode at each call, so a panel keeps the mode that was in force when
        /// it was made.
        /// </summary>
        public BlotterTradeViewModelFactory(ITargetTradingService targetTradingService, QuickTradeSettings quickTrade = null)
        {
            _quickTrade = quickTrade;
            _targetTradingService = targetTradingService;
        }

        /// <summary>In the quick trade settings' tap mode (double tap without them).</summary>
        public BlotterTradeViewModel Create(ISymbol symbol, TradeSide tradeSide, decimal? stopLossPrice, decimal? takeProfitPrice, string methodName) =>
            new BlotterTradeViewModel(symbol, tradeSide, stopLossPrice, takeProfitPrice, methodName, _quickTrade?.TapTradeMode ?? TapTradeMode.DoubleTap, _targetTradingService);
    }
}
