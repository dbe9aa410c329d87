/*
 * Drives the screen that edits or cancels one pending order. The constructor copies the order's
 * size, entry price, trigger method, expiry, protections and slippage into child view models,
 * wires their change events to OnInputChanged, and subscribes to live quotes. Modify and Cancel
 * both go through Run, which records the single command in flight; its Done or Error handler
 * clears it, and only Done navigates back. Both commands stay disabled while a command runs, and
 * Modify also stays disabled while any input is invalid.
 */
using System;
using Common.Domain.Protection;
using Common.Domain.Protection.StopLoss;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Time;
using Common.Domain.Trade;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Orders;
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending;
using Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Modify
{
    /// <summary>
    /// Changes or cancels a pending order: the entry price, size, protections, expiry and, for a
    /// stop limit order, the limit range start from the order's values. While the command runs a
    /// progress bar shows; the screen closes when it is done.
    /// </summary>
    public sealed class ModifyPendingOrderViewModel : NotifyPropertyChangedBase, INavigatableViewModel, IViewModelWithValidation, IDisposable
    {
        private readonly IOrder _order;
        private readonly ITradeCommandFactory _tradeCommandFactory;
        private readonly ITradingCommandService _tradingCommandService;
        private readonly INavigationService _navigationService;
        private readonly SizeViewModel _size;
        private readonly EntryPriceViewModel _entryPrice;
        private readonly PendingOrderExpiryViewModel _expiry;
        private readonly ModifyOrderTakeProfitViewModel _takeProfit;
        private readonly ModifyOrderStopLossViewModel _stopLoss;
        private readonly ValueViewModel<string> _changeHighLow = new ValueViewModel<string>();
        private readonly MobileCommand _modifyCommand;
        private readonly MobileCommand _cancelCommand;
        /// <summary>
        /// The command in flight, or null. Run sets it and Stop clears it, and it gates both
        /// commands and the progress bar.
        /// </summary>
        private ITradeCommand _runningCommand;
        private decimal _limitRange;

        public ModifyPendingOrderViewModel(IOrder order, ITradeCommandFactory tradeCommandFactory, ITradingCommandService tradingCommandService,
                                           INavigationService navigationService, ITimeService timeService)
        {
            _order = order;
            _tradeCommandFactory = tradeCommandFactory;
            _tradingCommandService = tradingCommandService;
            _navigationService = navigationService;
            var symbol = order.Symbol;
            SymbolQuotesViewModel = new SymbolQuotesViewModel(symbol);
            _size = new SizeViewModel(symbol, null);
            // The size control works in lots, so the order's volume is divided by the lot size:
            // 150000 / 100000 = 1.5. With no size, or a lot size of 0, the control keeps its
            // default.
            if (order.CurrentSize != null && symbol.LotSize > 0)
                _size.SizeValuesViewModel.Value = order.CurrentSize.Volume / symbol.LotSize;
            SizeViewModelWithDescription = new SizeViewModelWithDescription(_size);
            // The trigger side is shown only for stop and stop limit orders. The lambda lets the
            // control read the current market price whenever it needs it.
            _entryPrice = new EntryPriceViewModel(symbol.DigitsInfo, () => MarketPrice) { HasTriggerSide = IsStopOrStopLimitOrder };
            _entryPrice.Price = order.EntryPrice;
            if (order.StopTriggerMethod != null)
                _entryPrice.SelectedTriggerMethod = TriggerMethodOptions.Of(order.StopTriggerMethod.Value);
            _expiry = new PendingOrderExpiryViewModel(timeService);
            // Date and Time are set while the switch is still off, so no interim error is
            // computed. Enabling it last validates once against the final values.
            if (order.ExpireDate != null)
            {
                _expiry.Date = order.ExpireDate.Value.Date;
                _expiry.Time = order.ExpireDate.Value.TimeOfDay;
                _expiry.IsEnabled = true;
            }
            // The lambdas read the current side, entry price, size and market price, so the
            // protections follow later edits instead of keeping the values from construction.
            _takeProfit = new ModifyOrderTakeProfitViewModel(symbol, () => _order.TradeSide, () => _entryPrice.Price, () => _size.Size, () => MarketPrice);
            _stopLoss = new ModifyOrderStopLossViewModel(symbol, () => _order.TradeSide, () => _entryPrice.Price, () => _size.Size,
                new ValueViewModel<StopLossState>(StopLossState.FullAccess), () => MarketPrice);
            SetProtection(_takeProfit, order.TakeProfitInPips, order.TakeProfit);
            SetProtection(_stopLoss, order.StopLossInPips, order.StopLoss);
            _stopLoss.IsTrailingStopLoss = order.IsStopLossTrailing;
            _stopLoss.IsGuaranteedStopLoss = order.IsGuaranteedStopLoss;
            if (order.StopLossTriggerMethod != null)
                _stopLoss.SelectedTriggerMethod = TriggerMethodOptions.Of(order.StopLossTriggerMethod.Value);
            // The order's slippage seeds the limit range, or 0 when it has none. It is sent back
            // only for stop limit orders.
            _limitRange = order.SlippageInPips ?? 0;
            // Modify needs no command in flight, a size, a valid expiry, an entry price above 0,
            // and valid protections.
            _modifyCommand = new MobileCommand(Modify, () => _runningCommand == null && _size.Size != null && _expiry.Error == null && _entryPrice.Price > 0
                                                                  && _takeProfit.IsValid && _stopLoss.IsValid);
            _cancelCommand = new MobileCommand(Cancel, () => _runningCommand == null);
            // Edits of the size, entry price or expiry all recompute the protections and recheck
            // the Modify command.
            _size.SizeChanged += OnInputChanged;
            _entryPrice.Changed += OnInputChanged;
            _expiry.Changed += OnInputChanged;
            SymbolQuotesViewModel.QuotesChanged += OnQuotesChanged;
            // Runs once to fill the high/low text and the distances before the first quote change
            // arrives.
            OnQuotesChanged();
        }

        public string AnalyticScreenId => "ModifyPendingOrder";

        public IOrder Order => _order;

        /// <summary>"Buy Limit EURUSD #12".</summary>
        public string OrderDescription => $"{_order.TradeSide} {_order.OrderType} {_order.SymbolName ?? _order.Symbol?.Name} #{_order.Id}";

        public ISizeViewModelWithDescription SizeViewModelWithDescription { get; }

        public IModifyOrderTakeProfitViewModel TakeProfitViewModel => _takeProfit;

        public IModifyOrderStopLossViewModel StopLossViewModel => _stopLoss;

        public IEntryPriceViewModel EntryPriceViewModel => _entryPrice;

        public IPendingOrderExpiryViewModel ExpiryViewModel => _expiry;

        /// <summary>
        /// Decides whether a trigger method is shown and sent.
        /// </summary>
        public bool IsStopOrStopLimitOrder => _order.OrderType == OrderType.Stop || _order.OrderType == OrderType.StopLimit;

        public IMobileCommand CancelCommand => _cancelCommand;

        public IMobileCommand ModifyCommand => _modifyCommand;

        public SymbolQuotesViewModel SymbolQuotesViewModel { get; }

        public IValueViewModel<string> ChangeHighLowDescriptionViewModel => _changeHighLow;

        /// <summary>
        /// Only stop limit orders show and send a limit range.
        /// </summary>
        public bool HasLimitRange => _order.OrderType == OrderType.StopLimit;

        public decimal LimitRange
        {
            get => _limitRange;
            // Negative input is stored as 0.
            set => SetProperty(ref _limitRange, value < 0 ? 0 : value);
        }

        public IValueViewModel<Common.Domain.Symbols.DigitsInfo> DigitsInfoViewModel => _entryPrice.DigitsInfoViewModel;

        public bool IsNeedToShowProgressBar => _runningCommand != null;

        public ValidationErrors Errors { get; } = new ValidationErrors();

        /// <summary>
        /// The symbol's market entry price for the order's side, as GetMarketOrderEntryPrice
        /// returns it; it may be null.
        /// </summary>
        private decimal? MarketPrice => _order.Symbol.GetMarketOrderEntryPrice(_order.TradeSide);

        /// <summary>Starts a protection from the order's: its pips, else the distance of its price from the entry price.</summary>
        private void SetProtection(Mobile.ViewModels.Controls.Base.SymbolProtectionViewModelBase protection, decimal? pips, decimal? price)
        {
            // Without digits info the pip size is 0, which turns off the price-based fallback
            // below.
            var pipSize = _order.Symbol.DigitsInfo?.PipSize ?? 0;
            // Stored pips take priority. Otherwise, for example, entry 1.1000, protection 1.1050
            // and pip size 0.0001 give |1.1050 - 1.1000| / 0.0001 = 50 pips.
            var value = pips ?? (price == null || pipSize == 0 ? (decimal?)null : Math.Abs(price.Value - _order.EntryPrice) / pipSize);
            // With neither value, the protection stays as constructed.
            if (value == null)
                return;
            // The sign is dropped, so the value is always a distance of zero or more.
            protection.PipsValue = Math.Abs(value.Value);
            protection.IsEnabled = true;
        }

        private void Modify()
        {
            // A disabled take profit sends none. The trigger method and limit range go only to the
            // order types that use them; other types get null.
            var takeProfit = _takeProfit.IsEnabled ? TakeProfitProtection.FromRelativeTakeProfit(_takeProfit.PipsValue) : (TakeProfitProtection?)null;
            Run(_tradeCommandFactory.ModifyOrderCommand(_order, _entryPrice.Price, _size.Size, _expiry.ExpirationDate,
                IsStopOrStopLimitOrder ? _entryPrice.SelectedTriggerMethod.Value : (Common.Domain.Trading.Protection.OrderTriggerMethod?)null,
                _stopLoss.ToRelativeStopLoss(), takeProfit, HasLimitRange ? _limitRange : (decimal?)null));
        }

        private void Cancel() => Run(_tradeCommandFactory.CancelOrderCommand(_order));

        /// <summary>
        /// The command is recorded and its handlers attached before it runs. This disables Modify
        /// and Cancel at once, and even a completion raised during the execute call is handled.
        /// </summary>
        private void Run(ITradeCommand command)
        {
            _runningCommand = command;
            command.Done += OnDone;
            command.Error += OnError;
            OnRunningChanged();
            _tradingCommandService.ExecuteCommandWithNotification(command);
        }

        /// <summary>
        /// Only success leaves the screen; after an error the user stays on it and can retry.
        /// </summary>
        private void OnDone(ITradeCommand command)
        {
            Stop(command);
            _navigationService.GoBack();
        }

        private void OnError(ITradeCommand command, OrderErrorEventArgs args) => Stop(command);

        /// <summary>
        /// Detaches both handlers so the finished command no longer references this screen. It
        /// clears the running slot only if the slot still holds this command.
        /// </summary>
        private void Stop(ITradeCommand command)
        {
            command.Done -= OnDone;
            command.Error -= OnError;
            if (_runningCommand == command)
                _runningCommand = null;
            OnRunningChanged();
        }

        private void OnRunningChanged()
        {
            RaisePropertyChanged(nameof(IsNeedToShowProgressBar));
            _modifyCommand.RaiseCanExecuteChanged();
            _cancelCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Protections recompute their values before their distances. Then Modify's enabled state
        /// is refreshed, since the size, price or expiry may have made it valid or invalid.
        /// </summary>
        private void OnInputChanged()
        {
            _takeProfit.Recalculate();
            _stopLoss.Recalculate();
            _takeProfit.UpdateDistance();
            _stopLoss.UpdateDistance();
            _modifyCommand.RaiseCanExecuteChanged();
        }

        private void OnQuotesChanged()
        {
            var quotes = SymbolQuotesViewModel;
            // Null unless both the high and the low are known.
            _changeHighLow.Value = quotes.High == null || quotes.Low == null ? null
                : $"H: {quotes.High.Value.GetFormattedPrice()}  L: {quotes.Low.Value.GetFormattedPrice()}";
            // Quote changes move the market price, so the entry price distance is refreshed, and
            // the protections too through OnInputChanged.
            _entryPrice.UpdateDistance();
            OnInputChanged();
        }

        /// <summary>
        /// Stops listening to quotes and disposes the quotes view model.
        /// </summary>
        public void Dispose()
        {
            SymbolQuotesViewModel.QuotesChanged -= OnQuotesChanged;
            SymbolQuotesViewModel.Dispose();
        }
    }

    /// <summary>Creates the modify screen of a pending order.</summary>
    public interface IModifyPendingOrderViewModelFactory
    {
        ModifyPendingOrderViewModel Create(IOrder order);
    }

    /// <summary>
    /// Keeps the services every modify screen needs, so callers supply only the order. Each Create
    /// returns a new, independent screen.
    /// </summary>
    [Export(typeof(IModifyPendingOrderViewModelFactory))]
    public sealed class ModifyPendingOrderViewModelFactory : IModifyPendingOrderViewModelFactory
    {
        private readonly ITradeCommandFactory _tradeCommandFactory;
        private readonly ITradingCommandService _tradingCommandService;
        private readonly INavigationService _navigationService;
        private readonly ITimeService _timeService;

        public ModifyPendingOrderViewModelFactory(ITradeCommandFactory tradeCommandFactory, ITradingCommandService tradingCommandService,
                                                  INavigationService navigationService, ITimeService timeService)
        {
            _tradeCommandFactory = tradeCommandFactory;
            _tradingCommandService = tradingCommandService;
            _navigationService = navigationService;
            _timeService = timeService;
        }

        public ModifyPendingOrderViewModel Create(IOrder order) =>
            new ModifyPendingOrderViewModel(order, _tradeCommandFactory, _tradingCommandService, _navigationService, _timeService);
    }
}
