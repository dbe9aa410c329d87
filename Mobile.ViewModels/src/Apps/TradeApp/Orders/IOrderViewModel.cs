/*
 * Describes what one row of the orders list exposes: the order, its display values, its symbol's
 * trading status, and the modify and cancel commands.
 */
using System;
using Common.Domain.Symbols.SymbolStatus;
using Common.Domain.Trading.Orders;
using Core.Binding.Core;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    /// <summary>
    /// One pending order row of the orders tab.
    /// </summary>
    public interface IOrderViewModel
    {
        IOrder Order { get; }

        string SymbolName { get; }

        IValueViewModel<string> FormattedSize { get; }

        decimal? Distance { get; }

        IValueViewModel<DateTime?> OpenTime { get; }

        TradeSideAndOrderType TradeSideAndOrderType { get; }

        IValueViewModel<ISymbolStatus> SymbolStatus { get; }

        IMobileCommand ModifyPendingOrderCommand { get; }

        /// <summary>
        /// In OrderViewModel both cancel commands run the same immediate cancel.
        /// </summary>
        IMobileCommand CancelOrderDoubleTapCommand { get; }

        IMobileCommand CancelOrderSingleTapCommand { get; }
    }
}
