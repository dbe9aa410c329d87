/*
 * Turns the chart's crosshair models into per-panel view models. CrosshairToolPanelViewModel is
 * built per panel and wraps the tool's primary and measure models in one CrosshairPanelViewModel
 * each. Every panel's copy listens to the same model and counts as active only when the model's
 * panel id matches its own. On each model update, a panel copy moves its price line to the model's
 * price or hides it, then re-announces its activity and time.
 */
using System;
using Common.Domain.Chart.Crosshair;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Crosshair.Tool;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.ViewModels.Chart.Crosshair
{
    /// <summary>A crosshair of a panel over the chart's crosshair model: shown while the model is active on this panel.</summary>
    public sealed class CrosshairPanelViewModel : NotifyPropertyChangedBase, ICrosshairPanelViewModel, ICrosshairDateTimeViewModel
    {
        private readonly ICrosshairModel _model;
        private readonly IPanelContext _panelContext;
        private readonly PriceLineViewModel _priceLine;

        public CrosshairPanelViewModel(ICrosshairModel model, IPanelContext panelContext, IChartColorsViewModel colorsViewModel)
        {
            _model = model;
            _panelContext = panelContext;
            ColorsViewModel = colorsViewModel;
            _priceLine = new PriceLineViewModel(panelContext, colorsViewModel);
            _model.Updated += OnUpdated;
        }

        /// <summary>
        /// Every panel receives the same Updated calls. Comparing panel ids keeps the crosshair
        /// active only on the panel the model names.
        /// </summary>
        public bool IsActive => _model.IsActive && _model.PanelId == _panelContext.PanelId;
        public IChartContext ChartContext => _panelContext.ChartContext;
        public IChartColorsViewModel ColorsViewModel { get; }
        public ICrosshairDateTimeViewModel DateTimeViewModel => this;
        public IUIThreadPriceLineViewModel UIThreadPriceLineViewModel => _priceLine;

        /// <summary>The bar's UTC time, as the time line places it and shows it in the user's time.</summary>
        public DateTime? DateTime => IsActive ? ChartContext.DateTimeTransformationCalculator.GetUserDateTimeByIndex(_model.XIndex) - ChartContext.DateTimeTransformationCalculator.UserTimeOffset() : null;

        private void OnUpdated()
        {
            // Null hides the line, so when the crosshair leaves this panel its price line here is
            // cleared.
            _priceLine.Price = IsActive ? _model.Price : null;
            // Both properties are raised on every update, whether or not they changed.
            RaisePropertyChanged(nameof(IsActive));
            RaisePropertyChanged(nameof(DateTime));
        }
    }

    public sealed class CrosshairToolPanelViewModel : NotifyPropertyChangedBase, ICrosshairToolPanelViewModel
    {
        private readonly ICrosshairToolModel _model;

        public CrosshairToolPanelViewModel(IPanelContext panelContext, IChartColorsViewModel colorsViewModel)
        {
            PanelContext = panelContext;
            ColorsViewModel = colorsViewModel;
            _model = panelContext.ChartContext.CrosshairToolModel;
            PrimaryCrosshairPanelViewModel = new CrosshairPanelViewModel(_model.Prime, panelContext, colorsViewModel);
            MeasureCrosshairPanelViewModel = new CrosshairPanelViewModel(_model.Measure, panelContext, colorsViewModel);
            // Only measure-model updates re-announce IsMeasureActive; primary updates reach just
            // the primary panel copy.
            _model.Measure.Updated += () => RaisePropertyChanged(nameof(IsMeasureActive));
        }

        public ICrosshairPanelViewModel PrimaryCrosshairPanelViewModel { get; }
        public ICrosshairPanelViewModel MeasureCrosshairPanelViewModel { get; }
        public bool IsMeasureActive => _model.Measure.IsActive;
        public IChartColorsViewModel ColorsViewModel { get; }
        public IPanelContext PanelContext { get; }
    }
}

namespace Mobile.ViewModels.Chart.Panels
{
    /// <summary>A price line of a panel; no price hides it.</summary>
    public sealed class PriceLineViewModel : NotifyPropertyChangedBase, IUIThreadPriceLineViewModel, IPriceLineViewModelWrapper
    {
        private double? _price;

        public PriceLineViewModel(IPanelContext panelContext, IChartColorsViewModel colorsViewModel)
        {
            PanelContext = panelContext;
            ColorsViewModel = colorsViewModel;
        }

        public IPanelContext PanelContext { get; }
        public IChartColorsViewModel ColorsViewModel { get; }
        public IUIThreadPriceLineViewModel UIThreadPriceLineViewModel => this;

        public double? Price
        {
            get => _price;
            // Set to null by CrosshairPanelViewModel whenever its crosshair is inactive on this
            // panel.
            set => SetProperty(ref _price, value);
        }
    }
}
