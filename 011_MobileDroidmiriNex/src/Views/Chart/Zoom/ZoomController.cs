/*
 * Routes multi-touch events on a chart grid area to a ScaleGestureDetector whose ZoomListener
 * performs the zoom. Touches with fewer than two pointers are ignored here, as are touches the
 * chart mode forbids. Every forwarded touch switches the panel to manual scaling. An Up or Cancel
 * event sets the chart mode back to Normal. Dispose removes the Touch handler.
 */
using System;
using Android.Views;
using Core.BrokerConfiguration;
using Core.Framework.Extension;
using Core.Framework.Extension.Extensions;
using Java.Lang;
using Math = Java.Lang.Math;
using Common.Domain.MemoryProfiling;
using Common.Domain.TestInstrumentation;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.ViewModels.Chart.Extensions;
using Mobile.ViewModels.Chart.Extensions.PriceRangeExtentions;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Extensions;

#nullable enable

namespace Mobile.Droid.miriNex.Views.Chart.Zoom
{
    public class ZoomController : MemoryTrackingObject, IDisposable
    {
        private readonly IChartContext _chartContext;
        private readonly View _gridArea;
        private readonly IPanelViewModel _panelViewModel;
        private readonly ScaleGestureDetector _scaleGestureDetector;

        public ZoomController(
            View gridArea,
            IPanelViewModel panelViewModel,
            IZoomService zoomService)
        {
            _gridArea = gridArea;
           
            _panelViewModel = panelViewModel;
            _chartContext = _panelViewModel.ChartContext;

            // The listener is referenced only by the detector, so its lifetime follows the
            // detector's.
            var listener = new ZoomListener(_panelViewModel, zoomService);
            _scaleGestureDetector = new ScaleGestureDetector(_gridArea.Context, listener);
            _gridArea.Touch += OnTouch;
        }

        private void OnTouch(object? sender, View.TouchEventArgs e)
        {
            if (e.Event == null)
            {
                return;
            }

            // Single-finger events are left to ScrollController, which listens to the same Touch
            // event.
            if (e.Event.PointerCount < 2)
            {
                return;
            }

            var chartMode = _chartContext.Mode.Value;

            if (!chartMode.IsInteractionAllowed())
            {
                return;
            }

            // Scaling is marked manual before the detector runs, so any resulting vertical scaling
            // is treated as user-set.
            _panelViewModel.ScaleMode = ScaleMode.Manual;
             
            _scaleGestureDetector.OnTouchEvent(e.Event);

            switch (e.Event.Action)
            {
                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    // On Up or Cancel the chart mode is forced to Normal, whatever mode was
                    // active.
                    _chartContext.Mode.SetValue(ChartMode.Normal);
                    break;
            }
        }

        public void Dispose()
        {
            _gridArea.Touch -= OnTouch;
        }
    }
}
