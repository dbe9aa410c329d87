using System;
using System.ComponentModel;
using Common.Domain.Traders;
using Core.Binding.Core;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Trades.PendingOrders;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice;
using Mobile.ViewModels.Chart.Trades.Protection;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Chart.Trades.Protection
{
    /// <summary>The label of a protection: its name, the profit at its price, its distance, and removing it (tap twice).</summary>
    public interface IChartProtectionDetailsViewModel : INotifyPropertyChanged
    {
        string Title { get; }

        IValueViewModel<string> FormattedProfitViewModel { get; }

        string PipsWithTitle { get; }

        IMobileCommand RemoveProtectionSingleTapCommand { get; }

        IMobileCommand RemoveProtectionDoubleTapCommand { get; }
    }
}

namespace Mobile.ViewModels.Chart.Trades.Positions
{
    /// <summary>A position on the chart: its entry line and its protections.</summary>
    public interface IChartPositionViewModel : IChartPriceScrollableViewModel
    {
        IPositionEntryPriceViewModel EntryPrice { get; }

        IChartProtectionViewModel StopLoss { get; }

        IChartProtectionViewModel TakeProfit { get; }
    }
}

namespace Mobile.ViewModels.Chart.Trades.Positions.EntryPrice
{
    /// <summary>The entry line of a position, with its label (side, size, profit) and its entry point.</summary>
    public interface IPositionEntryPriceViewModel : INotifyPropertyChanged
    {
        double Price { get; }

        DateTime? TimeInUtc { get; }

        TradeSide TradeSide { get; }

        IPanelContext PanelContext { get; }

        IChartColorsViewModel ColorsViewModel { get; }

        IPositionDetailsViewModel PositionDetails { get; }
    }

    public interface IPositionDetailsViewModel : INotifyPropertyChanged
    {
        TradeSide TradeSide { get; }

        bool IsExpanded { get; }

        string PipsWithTitle { get; }

        IValueViewModel<string> FormattedSizeViewModel { get; }

        IValueViewModel<string> ProfitFormattedWithPrefixViewModel { get; }
    }
}

namespace Mobile.ViewModels.Chart.Trades.PendingOrders
{
    /// <summary>The kind of a pending order with its side, which gives its icon.</summary>
    public enum PendingOrderTypeWithTradeSide
    {
        Buy,
        Sell,
        BuyLimit,
        SellLimit,
        BuyStop,
        SellStop
    }

    /// <summary>A pending order on the chart: its entry line and its protections.</summary>
    public interface IChartPendingOrderViewModel : IChartPriceScrollableViewModel, global::Mobile.ViewModels.Base.MvcAbstractions.IBoundsViewModel
    {
        IPendingOrderEntryPriceViewModel EntryPrice { get; }

        IChartProtectionViewModel StopLoss { get; }

        IChartProtectionViewModel TakeProfit { get; }
    }

    /// <summary>The entry line of a pending order, with its label (kind, size) that can cancel it.</summary>
    public interface IPendingOrderEntryPriceViewModel : INotifyPropertyChanged
    {
        double? Price { get; }

        TradeSide TradeSide { get; }

        TradeSide OrderColor { get; }

        bool IsValidOrder { get; }

        IPanelContext PanelContext { get; }

        IChartColorsViewModel ColorsViewModel { get; }

        IPendingOrderDetailsViewModel PendingOrderDetails { get; }
    }

    public interface IPendingOrderDetailsViewModel : INotifyPropertyChanged
    {
        PendingOrderTypeWithTradeSide OrderTypeWithTradeSide { get; }

        bool IsSelected { get; }

        IValueViewModel<string> FormattedSizeViewModel { get; }

        IMobileCommand CloseCommand { get; }
    }
}
