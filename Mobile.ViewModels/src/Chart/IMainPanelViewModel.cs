using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Chart.Panels.Indicators;
using Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku;
using Mobile.ViewModels.Chart.Trades;
using Core.Binding.Core;
using Mobile.ViewModels.Controls.Loading;

namespace Mobile.ViewModels.Chart
{
    /// <summary>
    /// The price panel of a chart: bars, bid and ask lines, trades and targets on the chart, warnings
    /// and the scroll-to-the-latest button.
    /// </summary>
    public interface IMainPanelViewModel : IPanelViewModel
    {
        IPlotTypeViewModel PlotTypeViewModel { get; }

        ILoadingStatusViewModel LoadingStatusViewModel { get; }

        bool ShowTickVolume { get; }

        IPriceLineViewModelWrapper BidLineViewModelWrapper { get; }

        IPriceLineViewModelWrapper AskLineViewModelWrapper { get; }

        ICloudsOfIchimokusViewModel CloudsOfIchimokusViewModel { get; }

        IChartPriceScrollablesViewModel ChartPriceScrollables { get; }

        IChartTargetViewModel TradingCentralTarget { get; }

        IChartTargetViewModel BbspTarget { get; }

        IUIThreadChartHangingRequestsWarningsViewModel UIThreadChartHangingRequestsWarningsViewModel { get; }

        IScrollToDefaultPositionViewModel ScrollToDefaultPositionViewModel { get; }
    }

    /// <summary>How the bars are drawn (candles, bars, line...).</summary>
    public interface IPlotTypeViewModel : INotifyPropertyChanged
    {
        Common.Domain.Chart.ChartPlotType PlotType { get; }
    }

    /// <summary>A target (Trading Central or BBSP) shown on the chart as level lines.</summary>
    public interface IChartTargetViewModel
    {
        IChartTargetLevelsViewModel MainThreadTradingCentralViewModel { get; }
    }

    /// <summary>The level lines of a target; the items are the target family's level view models.</summary>
    public interface IChartTargetLevelsViewModel : INotifyPropertyChanged
    {
        IEnumerable Levels { get; }
    }

    /// <summary>Warns when bar requests to the server hang.</summary>
    public interface IUIThreadChartHangingRequestsWarningsViewModel
    {
        IChartHangingRequestsWarningsViewModel MainThreadViewModel { get; }
    }

    public interface IChartHangingRequestsWarningsViewModel : INotifyPropertyChanged
    {
        bool HasHangingRequests { get; }

        IMobileCommand ShowHangingRequestsDialogCommand { get; }
    }

    /// <summary>The button that scrolls the chart back to the latest bar.</summary>
    public interface IScrollToDefaultPositionViewModel : INotifyPropertyChanged
    {
        ScrollToDefaultPositionKind ScrollToDefaultPositionKind { get; }

        IMobileCommand ScrollToTheEndCommand { get; }
    }

    /// <summary>A chart: its panels, whether its data is broken, its colors and size.</summary>
    public interface IChartViewModel : INotifyPropertyChanged
    {
        bool Initialized { get; }

        bool HasInvalidDataError { get; }

        IChartColorsViewModel ColorsViewModel { get; }

        ISizeProvider SizeProvider { get; }

        IPanelsCollectionViewModel PanelsCollectionViewModel { get; }
    }

    /// <summary>The price panel and the indicator panels under it.</summary>
    public interface IPanelsCollectionViewModel : INotifyPropertyChanged
    {
        IMainPanelViewModel MainPanelViewModel { get; }

        IReadOnlyList<IIndicatorPanelViewModel> IndicatorPanels { get; }
    }
}

namespace Mobile.ViewModels.Chart.Trades
{
    /// <summary>The trades, orders and alerts drawn on the price panel as draggable price labels.</summary>
    public interface IChartPriceScrollablesViewModel
    {
        IChartPriceScrollableCollectionViewModel MainThreadViewModel { get; }
    }

    public interface IChartPriceScrollableCollectionViewModel : INotifyPropertyChanged
    {
        IReadOnlyList<IChartPriceScrollableViewModel> Items { get; }

        /// <summary>The label drawn above the others (the one last touched).</summary>
        IChartPriceScrollableViewModel TopItem { get; set; }

        /// <summary>More trades than the chart shows: a warning icon tells of it.</summary>
        bool IsWarningImageVisible { get; }

        IMobileCommand ShowLimitWarningDialogCommand { get; }
    }
}

namespace Mobile.ViewModels.Chart.EmbeddedChart
{
    /// <summary>The buttons over an embedded chart: its period (tap switches, long tap lists) and full screen.</summary>
    public interface IEmbeddedChartViewModel : INotifyPropertyChanged
    {
        IChartFramePeriodViewModel ChartFramePeriodViewModel { get; }

        IMobileCommand ShowFullScreenChartCommand { get; }

        IMobileCommand SwitchTimeFrameShortTapCommand { get; }

        IMobileCommand SwitchTimeFrameLongTapCommand { get; }
    }
}
