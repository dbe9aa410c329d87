/*
 * Holds the state all order tabs share and keeps its parts in step. The constructor gives the
 * child view models delegates that read the tab's current side, base price and size, then
 * subscribes to quote, symbol and size events. Each such change ends in OnInputChanged, which
 * revalidates, recalculates protections, rewrites the button caption and re-evaluates the place
 * command. Subclasses supply the title, base price and command, and may hook symbol or side
 * changes. SetSymbol pushes a new symbol to every child in a fixed order, and Dispose undoes the
 * subscriptions.
 */
using System;
using Common.Domain.Protection.StopLoss;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Trading.Commands;
using Common.Domain.Traders;
using Core.Binding.Core;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.Controls.Base.TakeProfit;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Controls.SymbolSelector;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    /// <summary>
    /// What the order tabs share: the symbol (switchable in the selector), its quotes, the side,
    /// the size with its expected margin, the protections and the comment. PlaceOrderCommand sends
    /// the tab's command (PlaceOrder) and closes the order screen.
    /// </summary>
    public abstract class NewOrderTabViewModelBase : NotifyPropertyChangedBase, INewOrderTabViewModel, IDisposable
    {
        protected readonly NewOrderServices Services;
        private readonly SizeViewModel _sizeViewModel;
        private readonly SizeWithExpectedMarginViewModel _sizeWithExpectedMargin;
        private readonly SymbolTakeProfitViewModel _takeProfit;
        private readonly SymbolStopLossViewModel _stopLoss;
        /// <summary>
        /// Shared with the stop loss view model, which reads from it whether stop losses are
        /// allowed.
        /// </summary>
        private readonly ValueViewModel<StopLossState> _stopLossState = new ValueViewModel<StopLossState>();
        private readonly ValueViewModel<string> _changeHighLow = new ValueViewModel<string>();
        private readonly ValueViewModel<string> _placeOrderDescription = new ValueViewModel<string>();
        private readonly MobileCommand _placeOrderCommand;
        /// <summary>
        /// Replaced on each symbol change; the old source is unhooked and disposed first.
        /// </summary>
        private IStopLossStateValueSource _stopLossStateSource;
        /// <summary>
        /// Touched only on the main thread, inside SubscribeQuotes.
        /// </summary>
        private Common.Domain.Symbols.Quotes.ISubscription _quotesSubscription;
        private TradeSide _tradeSide = TradeSide.Buy;
        private string _comment;

        protected NewOrderTabViewModelBase(ISymbol symbol, NewOrderServices services)
        {
            Services = services;
            Symbol = symbol;
            SymbolQuotesViewModel = new SymbolQuotesViewModel(symbol);
            SymbolSelectorViewModel = new SymbolSelectorViewModel(symbol, services.WatchlistSymbols, services.SymbolStatusFactory);
            _sizeViewModel = new SizeViewModel(symbol, services.IsLimitedRiskAccount);
            // The lambdas read the field on every call, so children always see the current side
            // without being told.
            _sizeWithExpectedMargin = new SizeWithExpectedMarginViewModel(symbol, _sizeViewModel, services.ExpectedMarginRepository, () => _tradeSide,
                services.MainThread);
            _takeProfit = new SymbolTakeProfitViewModel(symbol, () => _tradeSide, () => ProtectionBasePrice, () => _sizeViewModel.Size);
            _stopLoss = new SymbolStopLossViewModel(symbol, () => _tradeSide, () => ProtectionBasePrice, () => _sizeViewModel.Size, _stopLossState);
            _placeOrderCommand = new MobileCommand(PlaceOrder, CanPlaceOrder);
            // Never executable; its body does nothing.
            ShareOrderCommand = new MobileCommand(() => { }, () => false);
            // All three events lead to OnInputChanged, either directly or through OnPricesChanged.
            SymbolQuotesViewModel.QuotesChanged += OnPricesChanged;
            SymbolSelectorViewModel.SelectedSymbolChanged += SetSymbol;
            _sizeViewModel.SizeChanged += OnInputChanged;
            // Loads the current stop-loss access before the first recalculation.
            FollowStopLossState();
            SubscribeQuotes(symbol);
            // Fills the high/low line, the caption and the command state before the view binds.
            OnPricesChanged();
        }

        public abstract string Title { get; }

        public ISymbol Symbol { get; private set; }

        public SymbolSelectorViewModel SymbolSelectorViewModel { get; }

        public SymbolQuotesViewModel SymbolQuotesViewModel { get; }

        public ISizeViewModel SizeViewModel => _sizeViewModel;

        public ISizeWithExpectedMarginViewModel SizeWithExpectedMarginViewModel => _sizeWithExpectedMargin;

        public ISymbolTakeProfitViewModel TakeProfitViewModel => _takeProfit;

        public ISymbolStopLossViewModel StopLossViewModel => _stopLoss;

        public TradeSide TradeSide
        {
            get => _tradeSide;
            set
            {
                // Sell is dropped silently where short selling is off, and the side stays as it
                // was.
                if (value == TradeSide.Sell && !IsSellEnabled)
                    return;
                // Setting the same side again changes nothing downstream.
                if (!SetProperty(ref _tradeSide, value))
                    return;
                // The margin switches side before subclasses react and before protections are
                // recalculated through OnPricesChanged.
                _sizeWithExpectedMargin.UpdateTradeSide();
                OnTradeSideChanged();
                OnPricesChanged();
            }
        }

        /// <summary>Selling is offered only where the symbol allows short selling.</summary>
        public bool IsSellEnabled => Symbol.IsShortSellingEnabled;

        public string Comment
        {
            get => _comment;
            set => SetProperty(ref _comment, value);
        }

        public IValueViewModel<string> ChangeHighLowDescriptionViewModel => _changeHighLow;

        public IMobileCommand PlaceOrderCommand => _placeOrderCommand;

        public IValueViewModel<string> PlaceOrderButtonDescriptionViewModel => _placeOrderDescription;

        public IMobileCommand ShareOrderCommand { get; }

        /// <summary>No share channel is wired to the order screens.</summary>
        public bool IsShareOrderEnabled => false;

        /// <summary>The price the protections are measured from.</summary>
        protected abstract decimal? ProtectionBasePrice { get; }

        protected Size Size => _sizeViewModel.Size;

        protected SymbolStopLossViewModel StopLoss => _stopLoss;

        protected SymbolTakeProfitViewModel TakeProfit => _takeProfit;

        /// <summary>The take profit as the commands take it: a distance in pips, or null when it is off.</summary>
        protected decimal? TakeProfitPips => _takeProfit.IsEnabled ? _takeProfit.PipsValue : (decimal?)null;

        /// <summary>Builds the tab's trade command from the entered values.</summary>
        protected abstract ITradeCommand CreateCommand();

        /// <summary>
        /// Subclasses may add conditions; the base requires a size, trading allowed on the symbol
        /// and valid protections.
        /// </summary>
        protected virtual bool CanPlaceOrder() => Size != null && Symbol.IsTradingEnabled && _takeProfit.IsValid && _stopLoss.IsValid;

        /// <summary>Sets the tab's own validation errors from the entered values.</summary>
        protected virtual void UpdateErrors()
        {
        }

        protected virtual void OnTradeSideChanged()
        {
        }

        protected virtual void OnSymbolChanged()
        {
        }

        /// <summary>Call when an entered value changed: the command and description follow.</summary>
        protected void OnInputChanged()
        {
            // Errors come first, so subclass rules are in place when protections and the command
            // state are read.
            UpdateErrors();
            _takeProfit.Recalculate();
            _stopLoss.Recalculate();
            // Buy, a size value shown as "1.5" and symbol "EURUSD" give "Buy 1.5 EURUSD"; with no
            // size the caption is empty.
            _placeOrderDescription.Value = Size == null ? null
                : $"{(_tradeSide == TradeSide.Buy ? "Buy" : "Sell")} {_sizeViewModel.SizeValuesViewModel.Value} {Symbol.Name}";
            _placeOrderCommand.RaiseCanExecuteChanged();
        }

        private void PlaceOrder()
        {
            var command = CreateCommand();
            // A null command sends nothing and leaves the screen open.
            if (command == null)
                return;
            Services.TradingCommandService.ExecuteCommandWithNotification(command);
            // Leaves the screen right after handing the command over.
            Services.NavigationService.GoBack();
        }

        private void OnPricesChanged()
        {
            var quotes = SymbolQuotesViewModel;
            // The line needs both high and low; if either is missing it is cleared.
            _changeHighLow.Value = quotes.High == null || quotes.Low == null ? null
                : $"H: {quotes.High.Value.GetFormattedPrice()}  L: {quotes.Low.Value.GetFormattedPrice()}";
            OnInputChanged();
        }

        private void SetSymbol(ISymbol symbol)
        {
            // Set first because FollowStopLossState and IsSellEnabled read Symbol.
            Symbol = symbol;
            SymbolQuotesViewModel.SetQuotes(symbol);
            SubscribeQuotes(symbol);
            _sizeViewModel.SetSymbol(symbol);
            _sizeWithExpectedMargin.SetSymbol(symbol);
            _takeProfit.SetSymbol(symbol);
            _stopLoss.SetSymbol(symbol);
            // Must follow the Symbol assignment, since the new source is created for Symbol.
            FollowStopLossState();
            // A Buy-only symbol forces the side back to Buy, which runs the full side-change path
            // if Sell was chosen.
            if (!IsSellEnabled)
                TradeSide = TradeSide.Buy;
            RaisePropertyChanged(nameof(IsSellEnabled));
            OnSymbolChanged();
            OnPricesChanged();
        }

        /// <summary>Subscribes the symbol's quotes (null: none), from the main thread, in place of the last subscription.</summary>
        private void SubscribeQuotes(ISymbol symbol) => Services.MainThread?.ExecuteAsync(() =>
        {
            // This runs only when a dispatcher exists; the previous subscription is dropped before
            // a new one is made, so at most one is held.
            _quotesSubscription?.Unsubscribe();
            // A null symbol (as from Dispose) or a missing subscription manager leaves no
            // subscription.
            _quotesSubscription = symbol == null ? null : Services.SpotQuoteSubscriptionManager?.SubscribeToSymbols(new[] { symbol });
        });

        private void FollowStopLossState()
        {
            if (_stopLossStateSource != null)
            {
                _stopLossStateSource.Invalidated -= OnStopLossStateInvalidated;
                _stopLossStateSource.Dispose();
            }
            // Without a factory the state falls back to full access.
            _stopLossStateSource = Services.StopLossStateFactory?.Create(Symbol);
            if (_stopLossStateSource != null)
                _stopLossStateSource.Invalidated += OnStopLossStateInvalidated;
            // Reads the new source's value at once instead of waiting for its first invalidation.
            OnStopLossStateInvalidated();
        }

        /// <summary>
        /// A missing source or missing value counts as full access.
        /// </summary>
        private void OnStopLossStateInvalidated() => _stopLossState.Value = _stopLossStateSource?.Value ?? StopLossState.FullAccess;

        public virtual void Dispose()
        {
            SymbolQuotesViewModel.QuotesChanged -= OnPricesChanged;
            SymbolQuotesViewModel.Dispose();
            // Passing null only removes the current subscription, on the main thread.
            SubscribeQuotes(null);
            SymbolSelectorViewModel.Dispose();
            // Stops margin queries and drops answers still in flight.
            _sizeWithExpectedMargin.Dispose();
            if (_stopLossStateSource != null)
            {
                _stopLossStateSource.Invalidated -= OnStopLossStateInvalidated;
                _stopLossStateSource.Dispose();
            }
        }
    }
}
