/*
 * Backs one row of the orders list. It subscribes to the order's Updated and Recalculated events:
 * an update recomputes the size and open time and announces the side/type and the distance, while
 * a recalculation only announces the distance. It owns a symbol status source created for the
 * order's symbol, plus that source's view model. Dispose detaches the order events and disposes
 * both, so whoever removes the row must dispose it.
 */
using System;
using Common.Domain.Sizes;
using Common.Domain.Symbols.SymbolStatus;
using Common.Domain.Trading;
using Common.Domain.Trading.Orders;
using Common.Domain.ValueSources;
using Core.Binding.Core;
using Mobile.ViewModels.Apps.TradeApp.Orders.Modify;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    /// <summary>
    /// A pending order row: follows the order's updates, opens the modify screen on a tap and
    /// cancels the order from the row's close button.
    /// </summary>
    public sealed class OrderViewModel : NotifyPropertyChangedBase, IOrderViewModel, IDisposable
    {
        private readonly ITradeCommandFactory _tradeCommandFactory;
        private readonly ITradingCommandService _tradingCommandService;
        private readonly ValueViewModel<string> _formattedSize = new ValueViewModel<string>();
        private readonly ValueViewModel<DateTime?> _openTime = new ValueViewModel<DateTime?>();
        private readonly IValueSourcePerDependency<ISymbolStatus> _symbolStatusSource;
        private readonly ValueSourceViewModel<ISymbolStatus> _symbolStatus;

        public OrderViewModel(IOrder order, ITradeCommandFactory tradeCommandFactory, ITradingCommandService tradingCommandService,
                              INavigationService navigationService, IModifyPendingOrderViewModelFactory modifyPendingOrderViewModelFactory,
                              ISymbolStatusOptimizedValueSourceFactory symbolStatusFactory)
        {
            Order = order;
            _tradeCommandFactory = tradeCommandFactory;
            _tradingCommandService = tradingCommandService;
            // One status source per row, created here and disposed with the row.
            _symbolStatusSource = symbolStatusFactory.Create(order.Symbol);
            _symbolStatus = new ValueSourceViewModel<ISymbolStatus>(_symbolStatusSource);
            // A new modify screen is built on every tap, so it always starts from the order's
            // current values.
            ModifyPendingOrderCommand = new MobileCommand(() => navigationService.Navigate(modifyPendingOrderViewModelFactory.Create(order)));
            // Both gestures run the same Cancel, which sends the cancel command at once, with no
            // confirmation step here.
            CancelOrderDoubleTapCommand = new MobileCommand(Cancel);
            CancelOrderSingleTapCommand = new MobileCommand(Cancel);
            Order.Updated += OnOrderUpdated;
            Order.Recalculated += OnOrderRecalculated;
            // Fills the size and open time before the first update arrives.
            OnOrderUpdated();
        }

        public IOrder Order { get; }

        /// <summary>
        /// Falls back to the symbol's name when the order carries none.
        /// </summary>
        public string SymbolName => Order.SymbolName ?? Order.Symbol?.Name;

        public IValueViewModel<string> FormattedSize => _formattedSize;

        public decimal? Distance => Order.Distance;

        public IValueViewModel<DateTime?> OpenTime => _openTime;

        /// <summary>
        /// A new value is built on each read, so changes are seen only through the property-changed
        /// event raised in OnOrderUpdated.
        /// </summary>
        public TradeSideAndOrderType TradeSideAndOrderType => new TradeSideAndOrderType(Order.TradeSide, Order.OrderType);

        public IValueViewModel<ISymbolStatus> SymbolStatus => _symbolStatus;

        public IMobileCommand ModifyPendingOrderCommand { get; }

        public IMobileCommand CancelOrderDoubleTapCommand { get; }

        public IMobileCommand CancelOrderSingleTapCommand { get; }

        /// <summary>Size as the order list shows it: the stake for stake orders, else the volume.</summary>
        public static string FormatSize(Size size) => size == null ? null
            : size.Kind == DomainSizeKind.Stake ? size.Stake.ToString("#,0.##") : size.Volume.ToString("#,0.##");

        private void Cancel() => _tradingCommandService.ExecuteCommandWithNotification(_tradeCommandFactory.CancelOrderCommand(Order));

        private void OnOrderUpdated()
        {
            // Uses the submitted size until the order has a current one. FormatSize turns a volume
            // of 1234.567 into 1,234.57 with comma grouping, and 1000 into 1,000.
            _formattedSize.Value = FormatSize(Order.CurrentSize ?? Order.SubmittedSize);
            // An unset open time (the default DateTime) shows as null.
            _openTime.Value = Order.OpenTime == default ? (DateTime?)null : Order.OpenTime;
            RaisePropertyChanged(nameof(TradeSideAndOrderType));
            RaisePropertyChanged(nameof(Distance));
        }

        private void OnOrderRecalculated() => RaisePropertyChanged(nameof(Distance));

        public void Dispose()
        {
            Order.Updated -= OnOrderUpdated;
            Order.Recalculated -= OnOrderRecalculated;
            _symbolStatus.Dispose();
            _symbolStatusSource.Dispose();
        }
    }
}
