/*
 * Shared base of the chart panels. It builds a panel context on the chart context and turns chart
 * changes, size changes and y-transformation changes into RedrawRequired. While ScaleMode is Auto,
 * every chart or size change first refits the y range to the visible min and max, with a tenth of
 * the height free above and below. In any other mode the transformation is left as it was set.
 * GetHorizontalLines reads that transformation to place grid lines at round prices.
 * ChartContextViewModel and ChartOptionsViewModel pass the zoom, period and options on to views,
 * and the options flag drives the period separators.
 */
using System;
using System.Collections.Generic;
using Common.Domain.ChartFrames;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Crosshair.Tool;
using Mobile.ViewModels.Chart.Panels.Indicators;
using Mobile.ViewModels.Chart.Panels.Title;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Chart.Panels
{
    /// <summary>
    /// What the price panel and the indicator panels share: the contexts, auto scale (the price range
    /// follows the visible bars until the user scrolls or zooms it), the grid lines and redraws.
    /// </summary>
    public abstract class PanelViewModelBase : NotifyPropertyChangedBase, IPanelViewModel, IDisposable
    {
        /// <summary>The space between horizontal grid lines in pixels, at least.</summary>
        public const double HorizontalLinesMinDistance = 48;

        private readonly ChartContext _chartContext;
        private readonly PanelContext _panelContext;
        private ScaleMode _scaleMode;

        protected PanelViewModelBase(string panelId, ChartContext chartContext, IChartContextViewModel chartContextViewModel,
            IChartColorsViewModel colorsViewModel, IChartOptionsViewModel chartOptionsViewModel, int scalePrecision)
        {
            _chartContext = chartContext;
            _panelContext = new PanelContext(panelId, chartContext, scalePrecision);
            ChartContextViewModel = chartContextViewModel;
            ColorsViewModel = colorsViewModel;
            ChartOptionsViewModel = chartOptionsViewModel;
            ScalePrecision = scalePrecision;
            CrosshairToolPanelViewModel = new Crosshair.CrosshairToolPanelViewModel(_panelContext, colorsViewModel);
            // Chart changes and size changes both go through OnChartChanged, so auto scale can
            // refit before the redraw; a new y transformation only needs a redraw.
            _chartContext.Changed += OnChartChanged;
            _panelContext.YTransformationChanged += RaiseRedrawRequired;
            SizeProvider.SizeChanged += OnChartChanged;
            // The separators follow the chart's options (the options sheet, the options page).
            chartOptionsViewModel.PropertyChanged += (_, _) => IsPeriodSeparatorsVisibleViewModel.Value = chartOptionsViewModel.Options.HasFlag(ChartOption.PeriodSeparators);
            // The flag is set once here because the handler above runs only on later option
            // changes.
            IsPeriodSeparatorsVisibleViewModel.Value = chartOptionsViewModel.Options.HasFlag(ChartOption.PeriodSeparators);
        }

        public event Action RedrawRequired;

        public IChartContext ChartContext => _chartContext;
        public IPanelContext PanelContext => _panelContext;
        public IChartContextViewModel ChartContextViewModel { get; }
        public IChartColorsViewModel ColorsViewModel { get; }
        public IChartOptionsViewModel ChartOptionsViewModel { get; }
        public SizeProvider SizeProvider { get; } = new();
        ISizeProvider IPanelViewModel.SizeProvider => SizeProvider;
        public int ScalePrecision { get; }
        public ICrosshairToolPanelViewModel CrosshairToolPanelViewModel { get; }
        public ValueViewModel<bool> IsPeriodSeparatorsVisibleViewModel { get; } = new();
        IValueViewModel<bool> IPanelViewModel.IsPeriodSeparatorsVisibleViewModel => IsPeriodSeparatorsVisibleViewModel;
        public abstract IIndicatorLineCollectionViewModel IndicatorLineCollectionViewModel { get; }
        public abstract IPanelTitleCollectionViewModel TitleCollectionViewModel { get; }

        public ScaleMode ScaleMode
        {
            get => _scaleMode;
            set => SetProperty(ref _scaleMode, value);
        }

        /// <summary>The lowest and highest value the panel shows in the visible bars; null without data.</summary>
        protected abstract MinMax? GetVisibleMinMax();

        /// <summary>
        /// Returns grid prices from the bottom edge up to the top edge, or null when the panel has
        /// no height, no bars are loaded or no step can be found. Example: height 400, top 130 and
        /// bottom 100 give a least step of 30 × 48 / 400 = 3.6 and a nice step of 5, so the lines
        /// are 100, 105 … 130.
        /// </summary>
        public double[] GetHorizontalLines()
        {
            var height = SizeProvider.Height;
            var transformation = _panelContext.YTransformation;
            if (height <= 0 || ChartContext.UIThreadDataManager.RecordCount == 0)
                return null;
            // Pixel 0 is the top edge and the height is the bottom edge; a range whose top is
            // below its bottom makes the span negative, GetNiceStep returns 0 and no lines are
            // drawn.
            var top = transformation.GetPriceByPixel(0);
            var bottom = transformation.GetPriceByPixel(height);
            // This is the price span covered by HorizontalLinesMinDistance pixels, rounded up to a
            // nice step, so on a linear scale neighbouring lines are at least that many pixels
            // apart.
            var step = GetNiceStep((top - bottom) * HorizontalLinesMinDistance / height);
            // GetNiceStep returns NaN when the span is NaN.
            if (step <= 0 || double.IsNaN(step))
                return null;
            var lines = new List<double>();
            // Starts at the first multiple of step at or above the bottom price, so lines sit on
            // round values: a bottom of 101 with step 5 starts at 105.
            for (var price = Math.Ceiling(bottom / step) * step; price <= top; price += step)
                lines.Add(Math.Round(price, 10));
            return lines.ToArray();
        }

        /// <summary>The smallest 1, 2 or 5 times a power of ten that is not below the given step.</summary>
        public static double GetNiceStep(double minStep)
        {
            if (minStep <= 0)
                return 0;
            // power is the largest power of ten at or below minStep: 3.6 gives 1, and 0.03 gives
            // 0.01.
            var power = Math.Pow(10, Math.Floor(Math.Log10(minStep)));
            // Examples: 3.6 gives 5, 0.03 gives 0.05 and 7 gives 10; factor 10 covers values just
            // under the next power of ten.
            foreach (var factor in new[] { 1d, 2d, 5d, 10d })
                if (factor * power >= minStep)
                    return factor * power;
            // This line is reached only when no comparison holds, as with a NaN minStep, and it
            // then returns NaN.
            return 10 * power;
        }

        public void ScaleToFit()
        {
            // The mode is set before refitting so that later chart changes keep refitting; the
            // refit runs even when the mode was already Auto.
            ScaleMode = ScaleMode.Auto;
            ApplyAutoScale();
        }

        public void ChangePosition(ChartXCoordinate xCoordinate, CoercionMode coercionMode = CoercionMode.Default) =>
            _chartContext.ChangePosition(xCoordinate, coercionMode);

        /// <summary>
        /// Without visible data or height this does nothing and leaves the previous transformation
        /// in place.
        /// </summary>
        private void ApplyAutoScale()
        {
            var minMax = GetVisibleMinMax();
            if (minMax == null || SizeProvider.Height <= 0)
                return;
            // Example: a height of 500 keeps 50 pixels free above and below, so the min and max
            // fill the middle 400 pixels.
            var padding = SizeProvider.Height * 0.1;
            _panelContext.YTransformation = new YTransformationCalculationService().Calculate(minMax, SizeProvider.Height, padding, padding);
        }

        private void OnChartChanged()
        {
            // Outside auto mode the user's range stays and only the redraw happens; refitting
            // first lets that redraw use the new range.
            if (ScaleMode == ScaleMode.Auto)
                ApplyAutoScale();
            RaiseRedrawRequired();
        }

        protected void RaiseRedrawRequired() => RedrawRequired?.Invoke();

        /// <summary>
        /// Unhooks the chart, panel and size handlers added in the constructor; it is virtual so
        /// derived panels can release their own.
        /// </summary>
        public virtual void Dispose()
        {
            _chartContext.Changed -= OnChartChanged;
            _panelContext.YTransformationChanged -= RaiseRedrawRequired;
            SizeProvider.SizeChanged -= OnChartChanged;
        }
    }

    /// <summary>The chart's zoom and period, told to the views when they change.</summary>
    public sealed class ChartContextViewModel : NotifyPropertyChangedBase, IChartContextViewModel
    {
        private readonly ChartContext _chartContext;
        private ChartFramePeriod _chartFramePeriod;

        public ChartContextViewModel(ChartContext chartContext, ChartFramePeriod chartFramePeriod)
        {
            _chartContext = chartContext;
            _chartFramePeriod = chartFramePeriod;
            // zoom holds the zoom object seen last; the handler compares references, so only a new
            // zoom object raises ZoomParameters, while a zoom changed in place and other chart
            // changes raise nothing.
            var zoom = chartContext.ZoomParameters;
            chartContext.Changed += () =>
            {
                if (!ReferenceEquals(zoom, chartContext.ZoomParameters))
                {
                    zoom = chartContext.ZoomParameters;
                    RaisePropertyChanged(nameof(ZoomParameters));
                }
            };
        }

        public IZoomParameters ZoomParameters => _chartContext.ZoomParameters;

        public ChartFramePeriod ChartFramePeriod
        {
            get => _chartFramePeriod;
            set => SetProperty(ref _chartFramePeriod, value);
        }
    }

    /// <summary>
    /// Setting Options raises PropertyChanged, which the panels read for period separators and
    /// IndicatorTitles reads for indicator titles.
    /// </summary>
    public sealed class ChartOptionsViewModel : NotifyPropertyChangedBase, IChartOptionsViewModel
    {
        private ChartOption _options;

        public ChartOptionsViewModel(ChartOption options)
        {
            _options = options;
        }

        public ChartOption Options
        {
            get => _options;
            set => SetProperty(ref _options, value);
        }
    }
}
