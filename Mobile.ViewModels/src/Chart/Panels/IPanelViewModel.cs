using System;
using System.ComponentModel;
using Common.Domain.ChartFrames;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Crosshair.Tool;
using Mobile.ViewModels.Chart.Panels.Indicators;
using Mobile.ViewModels.Chart.Panels.Title;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Chart.Panels
{
    /// <summary>
    /// One panel of a chart (the price panel or an indicator's): the contexts its views draw with,
    /// the prices of its horizontal grid lines, a redraw request, scrolling and fitting its scale to the data.
    /// </summary>
    public interface IPanelViewModel : INotifyPropertyChanged
    {
        event Action RedrawRequired;

        IChartContext ChartContext { get; }

        IPanelContext PanelContext { get; }

        IChartContextViewModel ChartContextViewModel { get; }

        IChartColorsViewModel ColorsViewModel { get; }

        IChartOptionsViewModel ChartOptionsViewModel { get; }

        ISizeProvider SizeProvider { get; }

        /// <summary>The digits of the price axis labels.</summary>
        int ScalePrecision { get; }

        ScaleMode ScaleMode { get; set; }

        ICrosshairToolPanelViewModel CrosshairToolPanelViewModel { get; }

        IValueViewModel<bool> IsPeriodSeparatorsVisibleViewModel { get; }

        IIndicatorLineCollectionViewModel IndicatorLineCollectionViewModel { get; }

        IPanelTitleCollectionViewModel TitleCollectionViewModel { get; }

        /// <summary>The prices of the panel's horizontal lines (the Y axis labels); null while it has none.</summary>
        double[] GetHorizontalLines();

        void ScaleToFit();

        void ChangePosition(ChartXCoordinate xCoordinate, CoercionMode coercionMode = CoercionMode.Default);
    }

    /// <summary>The chart-wide values the panels' views bind: zoom and period.</summary>
    public interface IChartContextViewModel : INotifyPropertyChanged
    {
        IZoomParameters ZoomParameters { get; }

        ChartFramePeriod ChartFramePeriod { get; }
    }

    /// <summary>The chart's options (grid, bid/ask lines...).</summary>
    public interface IChartOptionsViewModel : INotifyPropertyChanged
    {
        ChartOption Options { get; }
    }

    /// <summary>The size of a panel's grid area in pixels, set by its view.</summary>
    public interface ISizeProvider
    {
        double Width { get; }

        double Height { get; }

        event Action SizeChanged;
    }

    public sealed class SizeProvider : ISizeProvider
    {
        public double Width { get; private set; }

        public double Height { get; private set; }

        public event Action SizeChanged;

        public void SetWidthAndHeight(double width, double height)
        {
            Width = width;
            Height = height;
        }

        public void RaiseSizeChanged() => SizeChanged?.Invoke();
    }

    /// <summary>What the scroll button does: go to the latest bar, or nothing (already there).</summary>
    public enum ScrollToDefaultPositionKind
    {
        NoAction,
        ScrollToCurrentPosition,
        Top
    }
}
