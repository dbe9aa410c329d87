/*
 * The trade panel of a target. It holds a size, live quotes, and buy and sell commands that send a
 * trade through the target trading service, with the target's stop loss and take profit when their
 * switches are on. The protections are fixed to the levels given at construction, the guaranteed
 * stop is always off and unavailable, and no level is ever marked as corrected. Each side has a
 * single-tap and a double-tap command. Only the one that matches the panel's tap mode trades, and
 * both are enabled only for the target's direction and while a size is set. The factory takes the
 * tap mode from the quick trade settings, or uses double tap when there are none.
 */
using System.ComponentModel;
using Common.Domain.Symbols;
using Common.Domain.Traders;
using Common.Domain.Trading.Signals.Common;
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.Protection.StopLoss;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Chart.Targets.Common.Trade
{
    public interface ITargetProtectionsViewModel : INotifyPropertyChanged
    {
        bool IsStopLossChecked { get; set; }
        bool IsTakeProfitChecked { get; set; }
        bool IsGuaranteedStopLossChecked { get; set; }
        bool IsStopLossSwitchEnabled { get; }
        bool IsTakeProfitSwitchEnabled { get; }
        IValueViewModel<GuaranteedStopLossState> GuaranteedStopLossStateViewModel { get; }
        string StopLossTitle { get; }
        string TakeProfitTitle { get; }
        string StopLossSubtitle { get; }
        string TakeProfitSubtitle { get; }
        string GuaranteedStopLossSubtitle { get; }
        bool IsGuaranteedStopLossSubtitleVisible { get; }
        bool IsCorrectedStopLoss { get; }
        bool IsCorrectedTakeProfit { get; }
        IMobileCommand StopLossWarningCommand { get; }
        IMobileCommand TakeProfitWarningCommand { get; }
    }

    public interface ITargetTradeViewModel : INotifyPropertyChanged
    {
        ISizeViewModelWithDescription SizeViewModel { get; }
        SymbolQuotesViewModel QuotesViewModel { get; }
        ITargetProtectionsViewModel ProtectionsViewModel { get; }
        bool? IsRising { get; }
        TapTradeMode TapTradeMode { get; }
        IMobileCommand SellSingleTapCommand { get; }
        IMobileCommand SellDoubleTapCommand { get; }
        IMobileCommand BuySingleTapCommand { get; }
        IMobileCommand BuyDoubleTapCommand { get; }
    }

    /// <summary>
    /// The target's stop loss and take profit as switches: a level the target gives can be sent with the trade
    /// (both on at first); a level it does not give cannot be switched on.
    /// </summary>
    public sealed class TargetProtectionsViewModel : NotifyPropertyChangedBase, ITargetProtectionsViewModel
    {
        private bool _isStopLossChecked;
        private bool _isTakeProfitChecked;
        private bool _isGuaranteedStopLossChecked;

        public TargetProtectionsViewModel(ISymbol symbol, decimal? stopLossPrice, decimal? takeProfitPrice)
        {
            StopLossPrice = stopLossPrice;
            TakeProfitPrice = takeProfitPrice;
            // A switch starts on exactly when its level exists. For example, a target with a stop
            // but no take profit starts with only the stop switch on.
            _isStopLossChecked = stopLossPrice != null;
            _isTakeProfitChecked = takeProfitPrice != null;
            StopLossSubtitle = Format(stopLossPrice, symbol);
            TakeProfitSubtitle = Format(takeProfitPrice, symbol);
        }

        public decimal? StopLossPrice { get; }
        public decimal? TakeProfitPrice { get; }

        /// <summary>
        /// Turning on the switch of a missing level stores false, so a checked switch always has a
        /// price to send.
        /// </summary>
        public bool IsStopLossChecked { get => _isStopLossChecked; set => SetProperty(ref _isStopLossChecked, value && IsStopLossSwitchEnabled); }
        public bool IsTakeProfitChecked { get => _isTakeProfitChecked; set => SetProperty(ref _isTakeProfitChecked, value && IsTakeProfitSwitchEnabled); }

        /// <summary>Guaranteed stops are not offered for a target's trade.</summary>
        public bool IsGuaranteedStopLossChecked { get => _isGuaranteedStopLossChecked; set => SetProperty(ref _isGuaranteedStopLossChecked, false); }

        public bool IsStopLossSwitchEnabled => StopLossPrice != null;
        public bool IsTakeProfitSwitchEnabled => TakeProfitPrice != null;
        public IValueViewModel<GuaranteedStopLossState> GuaranteedStopLossStateViewModel { get; } = new ValueViewModel<GuaranteedStopLossState>(GuaranteedStopLossState.Unavailable);
        public string StopLossTitle => MobileStrings.StopLoss;
        public string TakeProfitTitle => MobileStrings.TakeProfit;
        public string StopLossSubtitle { get; }
        public string TakeProfitSubtitle { get; }
        public string GuaranteedStopLossSubtitle => null;
        public bool IsGuaranteedStopLossSubtitleVisible => false;

        /// <summary>The target's levels are sent as they are, never moved.</summary>
        public bool IsCorrectedStopLoss => false;
        public bool IsCorrectedTakeProfit => false;
        /// <summary>
        /// No level is corrected, so there is never a warning to show. Both commands report that
        /// they cannot run.
        /// </summary>
        public IMobileCommand StopLossWarningCommand { get; } = new MobileCommand(() => { }, () => false);
        public IMobileCommand TakeProfitWarningCommand { get; } = new MobileCommand(() => { }, () => false);

        /// <summary>
        /// Unlike BbspPrices.Format, a missing level gives null here rather than "-".
        /// </summary>
        private static string Format(decimal? price, ISymbol symbol) =>
            price == null ? null : symbol?.DigitsInfo?.FormatPrice(price.Value) ?? price.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Trades a target: a size and the button of the target's direction (buy when it rises, sell when it falls),
    /// with the switched-on protections. In instant mode a single tap trades, otherwise a double tap.
    /// </summary>
    public sealed class TargetTradeViewModel : NotifyPropertyChangedBase, ITargetTradeViewModel
    {
        private readonly ISymbol _symbol;
        private readonly SizeViewModel _size;
        private readonly TargetProtectionsViewModel _protections;
        private readonly ITargetTradingService _targetTradingService;
        private readonly string _methodName;

        public TargetTradeViewModel(ISymbol symbol, bool? isRising, decimal? stopLossPrice, decimal? takeProfitPrice, string methodName,
            TapTradeMode tapTradeMode, ITargetTradingService targetTradingService)
        {
            _symbol = symbol;
            IsRising = isRising;
            _methodName = methodName;
            TapTradeMode = tapTradeMode;
            _targetTradingService = targetTradingService;
            _size = new SizeViewModel(symbol, null);
            SizeViewModel = new SizeViewModelWithDescription(_size);
            QuotesViewModel = new SymbolQuotesViewModel(symbol);
            // The interface property and the private field point to the same instance. The field
            // keeps the concrete type so that Command can read the prices and switches.
            ProtectionsViewModel = _protections = new TargetProtectionsViewModel(symbol, stopLossPrice, takeProfitPrice);
            SellSingleTapCommand = Command(TradeSide.Sell, TapTradeMode.Instant);
            SellDoubleTapCommand = Command(TradeSide.Sell, TapTradeMode.DoubleTap);
            BuySingleTapCommand = Command(TradeSide.Buy, TapTradeMode.Instant);
            BuyDoubleTapCommand = Command(TradeSide.Buy, TapTradeMode.DoubleTap);
            // A change of size can flip CanExecute, because there is no trade without a size. All
            // four commands are told to query again, and the cast holds because Command builds
            // every one of them as a MobileCommand.
            _size.SizeChanged += () =>
            {
                foreach (var command in new[] { SellSingleTapCommand, SellDoubleTapCommand, BuySingleTapCommand, BuyDoubleTapCommand })
                    ((MobileCommand)command).RaiseCanExecuteChanged();
            };
        }

        public ISizeViewModelWithDescription SizeViewModel { get; }
        public SymbolQuotesViewModel QuotesViewModel { get; }
        public ITargetProtectionsViewModel ProtectionsViewModel { get; }
        public bool? IsRising { get; }
        public TapTradeMode TapTradeMode { get; }
        public IMobileCommand SellSingleTapCommand { get; }
        public IMobileCommand SellDoubleTapCommand { get; }
        public IMobileCommand BuySingleTapCommand { get; }
        public IMobileCommand BuyDoubleTapCommand { get; }

        /// <summary>
        /// Both tap commands of a side come from this builder. A command trades only when the
        /// panel's mode equals its own, so in Instant mode the double-tap command runs but does
        /// nothing.
        /// </summary>
        private IMobileCommand Command(TradeSide side, TapTradeMode tradesIn) => new MobileCommand(() =>
        {
            if (TapTradeMode == tradesIn)
                _targetTradingService.TradeAsync(side, _symbol, _size.Size,
                    _protections.IsStopLossChecked ? _protections.StopLossPrice : null,
                    _protections.IsTakeProfitChecked ? _protections.TakeProfitPrice : null,
                    _protections.IsGuaranteedStopLossChecked, _methodName);
        }, () => IsRising == (side == TradeSide.Buy) && _size.Size != null);
    }

    public interface ITargetTradeViewModelFactory
    {
        TargetTradeViewModel Create(ISymbol symbol, bool? isRising, decimal? stopLossPrice, decimal? takeProfitPrice, string methodName);
    }

    /// <summary>Creates the trade panel of a target, in the quick trade settings' tap mode (double tap without them).</summary>
    [Export(typeof(ITargetTradeViewModelFactory))]
    public sealed class TargetTradeViewModelFactory : ITargetTradeViewModelFactory
    {
        private readonly ITargetTradingService _targetTradingService;
        private readonly QuickTradeSettings _quickTrade;

        public TargetTradeViewModelFactory(ITargetTradingService targetTradingService, QuickTradeSettings quickTrade = null)
        {
            _quickTrade = quickTrade;
            _targetTradingService = targetTradingService;
        }

        public TargetTradeViewModel Create(ISymbol symbol, bool? isRising, decimal? stopLossPrice, decimal? takeProfitPrice, string methodName) =>
            new TargetTradeViewModel(symbol, isRising, stopLossPrice, takeProfitPrice, methodName, _quickTrade?.TapTradeMode ?? TapTradeMode.DoubleTap, _targetTradingService);
    }
}
