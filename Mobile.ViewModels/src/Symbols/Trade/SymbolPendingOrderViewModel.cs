/*
 * The pending order part of the trade panel, holding the picked order kind, the side and the size.
 * Its place command is enabled only when a kind other than Market, a side and a size are all set.
 * Changing any of the three raises CanExecutePendingOrder and the command's can-execute state, and
 * a change of kind also refreshes the button title. Placing passes the side and kind to the
 * supplied callback; the size entered here is not passed on.
 */
using System;
using Common.Domain.Symbols;
using Common.Domain.Traders;
using Core.Binding.Core;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.SizeControl;

namespace Mobile.ViewModels.Symbols.Trade
{
    /// <summary>
    /// The trade panel's pending order part: the kind picked on the panel, a side and a size; placing
    /// it opens the order screen for that kind and side, where its price is set.
    /// </summary>
    public sealed class SymbolPendingOrderViewModel : NotifyPropertyChangedBase
    {
        private readonly SizeViewModel _size;
        private readonly MobileCommand _placeOrder;
        /// <summary>
        /// It starts as Market, so the place command stays disabled until the panel picks a pending
        /// kind.
        /// </summary>
        private NewOrderKind _kind = NewOrderKind.Market;
        private TradeSide? _tradeSide;

        public SymbolPendingOrderViewModel(ISymbol symbol, Action<TradeSide, NewOrderKind> openOrderScreen)
        {
            _size = new SizeViewModel(symbol, null);
            // Read once, so a later change to the symbol's short-selling flag reaches neither this
            // property nor the sell command.
            IsSellEnabled = symbol.IsShortSellingEnabled;
            SelectSellCommand = new MobileCommand(() => TradeSide = Common.Domain.Traders.TradeSide.Sell, () => IsSellEnabled);
            SelectBuyCommand = new MobileCommand(() => TradeSide = Common.Domain.Traders.TradeSide.Buy);
            // _tradeSide.Value expects the command to run only while CanExecutePendingOrder holds,
            // which requires a side.
            _placeOrder = new MobileCommand(() => openOrderScreen(_tradeSide.Value, _kind), () => CanExecutePendingOrder);
            _size.SizeChanged += OnCanExecuteChanged;
        }

        public NewOrderKind Kind
        {
            get => _kind;
            set
            {
                // SetProperty returns false for an unchanged value, so picking the same kind again
                // raises nothing.
                if (!SetProperty(ref _kind, value))
                    return;
                RaisePropertyChanged(nameof(CreateOrderButtonTitle));
                OnCanExecuteChanged();
            }
        }

        public ISizeViewModel SizeViewModel => _size;

        public bool IsSellEnabled { get; }

        public TradeSide? TradeSide
        {
            get => _tradeSide;
            set
            {
                if (SetProperty(ref _tradeSide, value))
                    OnCanExecuteChanged();
            }
        }

        /// <summary>
        /// Market and any kind not listed here get the localized generic title.
        /// </summary>
        public string CreateOrderButtonTitle => _kind switch
        {
            NewOrderKind.Limit => "Place limit order",
            NewOrderKind.Stop => "Place stop order",
            NewOrderKind.StopLimit => "Place stop limit order",
            _ => Mobile.LocalizedStrings.MobileStrings.NewOrdersWindow_PlaceOrder,
        };

        /// <summary>A pending kind, a side and a size are picked.</summary>
        public bool CanExecutePendingOrder => _kind != NewOrderKind.Market && _tradeSide != null && _size.Size != null;

        public IMobileCommand SelectSellCommand { get; }

        public IMobileCommand SelectBuyCommand { get; }

        public IMobileCommand PlaceOrderCommand => _placeOrder;

        /// <summary>
        /// Both notifications are needed: bindings read the property, and buttons bound to the
        /// command listen for its own can-execute event.
        /// </summary>
        private void OnCanExecuteChanged()
        {
            RaisePropertyChanged(nameof(CanExecutePendingOrder));
            _placeOrder.RaiseCanExecuteChanged();
        }
    }
}
