using System;
using System.Collections.Generic;
using System.ComponentModel;
using Common.Domain.Traders;
using Common.Domain.TrendBars;
using Common.Domain.User;
using Mobile.AlgoModel.DataManager;
using Mobile.ViewModels.Accounts.Selector;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Context.ViewPort;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing
{
    /// <summary>
    /// A closed deal drawn on a small chart of its period, with its result, fees, duration and size (the card that is
    /// also shared as an image).
    /// </summary>
    public interface IDealDetailsClosingDealMapCardViewModel : INotifyPropertyChanged
    {
        string SymbolName { get; }
        string SymbolDescription { get; }
        string NetPnl { get; }
        string NetPnlCurrency { get; }
        bool IsNetPnlPositive { get; }
        string Pips { get; }
        bool IsPipsPositive { get; }
        string Duration { get; }
        string Fees { get; }
        string FeesCurrency { get; }
        string TradingDirection { get; }
        string Volume { get; }
        string VolumeDisplayName { get; }
        string VolumeUnit { get; }
        TradeSide TradeSide { get; }
        IClosingDealChartViewModel ChartViewModel { get; }
        IBrokerTitleViewModel BrokerTitleViewModel { get; }

        /// <summary>The link the shared image carries as a QR code; none when empty.</summary>
        string DeeplinkToShare { get; }
    }

    /// <summary>The trend bars of the deal's period and the deal's opening and closing points on them.</summary>
    public interface IClosingDealChartViewModel : INotifyPropertyChanged
    {
        bool IsDataLoaded { get; }
        int TrendBarsCount { get; }
        MinMax? MinMax { get; }
        IViewPort ViewPort { get; }
        IDateTimeTransformationCalculator DateTimeTransformationCalculator { get; }
        TimeFrame? TimeFrame { get; }
        string TimeFrameDisplayName { get; }
        IUIThreadDataManager UIThreadDataManager { get; }
        IUserTimeOffsetService UserTimeOffsetService { get; }
        List<IClosingDealChartPointViewModel> Points { get; }
        bool DealHasProfit { get; }
    }

    /// <summary>A deal's point on the chart: when, at which price and which way it traded, its size and result.</summary>
    public interface IClosingDealChartPointViewModel
    {
        DateTime Time { get; }
        double Price { get; }
        TradeSide TradeSide { get; }
        string Volume { get; }
        string GetProfitString();
    }

    /// <summary>The broker the shared card names: its logo, name and platform link.</summary>
    public interface IBrokerTitleViewModel
    {
        IBrokerLogoViewModel BrokerLogoViewModel { get; }
        string BrokerName { get; }
        string BrokerPlatformLink { get; }
    }
}
