/*
 * Implements pinch zoom on both axes while keeping the bar and price under the fingers' focus
 * point fixed. OnScaleBegin snapshots the focus index and price, the zoom parameters and the
 * YTransformation, and resets both cumulative scale factors to 1. Each OnScale multiplies the
 * per-event span ratios into those totals and scales the snapshots by the totals rather than
 * incrementally. It then shifts the chart so the initial focus index and price sit under the
 * current focus point. OnScaleEnd snaps the zoom to pixels and re-centres once more at the last
 * focus x.
 */
using Android.OS;
using Android.Views;
using Core.BrokerConfiguration;
using Core.Framework.Extension;
using Java.Lang;
using Common.Domain.MemoryProfiling;
using Common.Domain.TestInstrumentation;
using Common.Domain.ValueSources;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Extensions;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Extensions;
using System;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Chart.Extensions.PriceRangeExtentions;
using Mobile.ViewModels.Chart.Services.FlingEffect;
using Math = Java.Lang.Math;

#nullable enable

namespace Mobile.Droid.miriNex.Views.Chart.Zoom
{
    internal class ZoomListener : ScaleGestureDetector.SimpleOnScaleGestureListener
    {
        private readonly IChartContext _chartContext;
        private readonly IPanelContext _panelContext;
        private readonly IPanelViewModel _panelViewModel;
        private readonly IZoomService _zoomService;

        /// <summary>
        /// Fractional bar index under the focus point when the pinch began. Each OnScale moves the
        /// chart so this index stays under the fingers.
        /// </summary>
        private double _initialFocusIndex;
        private double _initialFocusPrice;
        private IYTransformation _initialYTransformation;

        /// <summary>
        /// Zoom parameters captured at pinch start. Horizontal scaling is always applied to this
        /// snapshot with the cumulative factor, so per-event errors do not compound.
        /// </summary>
        private IZoomParameters _initialZoomParameters;
        private float _previousFocusX;
        /// <summary>
        /// Product of all per-event horizontal span ratios since OnScaleBegin. For example, ratios
        /// of 1.2 and 1.1 give 1.32.
        /// </summary>
        private float _totalScaleFactorX;
        private float _totalScaleFactorY;

        public ZoomListener(IPanelViewModel panelViewModel, IZoomService zoomService)
        {
            MemoryMonitorService.Add(this);
            
            _panelViewModel = panelViewModel;
            _zoomService = zoomService;
            _panelContext = panelViewModel.PanelContext;
            _chartContext = _panelContext.ChartContext;
            // Initialised here so the field has a value before the first pinch. OnScaleBegin
            // refreshes it.
            _initialYTransformation = _panelContext.YTransformation;
        }

        public override bool OnScaleBegin(ScaleGestureDetector? detector)
        {
            if (detector != null)
            {
                var dateTimeTransformation = _chartContext.DateTimeTransformation;
                var transformationCalculator = _chartContext.DateTimeTransformationCalculator;
                var initialYTransformation = _panelContext.YTransformation;
                
                _initialFocusIndex = transformationCalculator.GetIndexByPixel(dateTimeTransformation, detector.FocusX);
                _initialZoomParameters = _chartContext.ZoomParameters;
                _initialFocusPrice = _panelContext.YTransformation.GetPriceByPixel(detector.FocusY);
                _initialYTransformation = initialYTransformation;
                _totalScaleFactorX = 1;
                _totalScaleFactorY = 1;
            }

            return base.OnScaleBegin(detector);
        }

        public override bool OnScale(ScaleGestureDetector? detector)
        {
            if (detector != null)
            {
                var scaleFactorX = GetScaleFactor(detector.CurrentSpanX, detector.PreviousSpanX);
                var scaleFactorY = GetScaleFactor(detector.CurrentSpanY, detector.PreviousSpanY);
                
                _totalScaleFactorX *= scaleFactorX;
                _totalScaleFactorY *= scaleFactorY;
                
                // Both axes are scaled before re-centring, because the centring reads the freshly
                // scaled transformations to find what is now under the focus.
                ScaleByX(_totalScaleFactorX);
                ScaleByY(_totalScaleFactorY);
                CenterInitialIndex(detector.FocusX);
                CenterInitialPrice(detector.FocusY);

                // Stored so OnScaleEnd can re-centre at the last focus, since the detector reports
                // no movement after the pinch.
                _previousFocusX = detector.FocusX;
            }

            return true;
        }

        private static float GetScaleFactor(float currentSpanPixels, float previousSpanPixels)
        {
            if (previousSpanPixels <= 0)
            {
                // avoid division by zero
                // scale factor is 1 if previous span is zero
                return 1;
            }

            // Each span is converted with ToDiu and raised to at least 100 before dividing. Small
            // spans therefore cannot produce extreme ratios: with current 150 and previous 50, the
            // factor is 150/100 = 1.5 instead of 3.
            var currentValue = Math.Max(currentSpanPixels.ToDiu(), 100);
            var previousValue = Math.Max(previousSpanPixels.ToDiu(), 100);
            var currentScale = currentValue / previousValue;
            return currentScale.ToFloat();
        }

        private void ScaleByY(double scaleFactor)
        {
            // Scaling always starts from the pinch-start transformation, so the total factor maps
            // directly to the displayed range.
            _panelContext.YTransformation =
                _initialYTransformation.Scale(scaleFactor);
        }

        private void ScaleByX(double scaleFactor)
        {
            _chartContext.ZoomParameters = _zoomService.Scale(_initialZoomParameters.NotNull(), scaleFactor);
        }

        private void CenterInitialIndex(float focusX)
        {
            var dateTimeTransformation = _chartContext.DateTimeTransformation;
            var transformationCalculator = _chartContext.DateTimeTransformationCalculator;
            var focusIndex = transformationCalculator.GetIndexByPixel(dateTimeTransformation, focusX);
            // Positive when the focus now lies over a later index than at pinch start. The
            // difference is converted to pixels at the current zoom and moved by that amount,
            // returning the initial index to the focus.
            var indexDistance = focusIndex - _initialFocusIndex;

            var pixelDistance =
                transformationCalculator.GetPixelDistanceFromIndexDistance(dateTimeTransformation, indexDistance);

            _panelViewModel.MoveByXPixels(pixelDistance);
        }

        private void CenterInitialPrice(float focusY)
        {
            var focusPrice = _panelContext.YTransformation.GetPriceByPixel(focusY);
            // If the price under the focus has drifted from the initial price, the panel is
            // shifted by the difference. For example, initial 100 and current 98 move it by +2, so
            // 100 returns to the focus y.
            var priceDistance = _initialFocusPrice - focusPrice;
            _panelContext.MoveByPrice(priceDistance);
        }

        public override void OnScaleEnd(ScaleGestureDetector? detector)
        {
            // Snapping adjusts the zoom parameters. The horizontal centring is then re-run so the
            // final snapped zoom still keeps the initial focus index under the last focus point.
            _chartContext.ZoomParameters = _zoomService.SnapToPixels(_chartContext.ZoomParameters);
            CenterInitialIndex(_previousFocusX);
            base.OnScaleEnd(detector);
        }

        ~ZoomListener()
        {
            MemoryMonitorService.Remove();
        }
    }
}
