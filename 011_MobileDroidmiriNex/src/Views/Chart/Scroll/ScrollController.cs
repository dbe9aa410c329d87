/*
 * Turns single-finger drags on a chart grid area into horizontal position changes and vertical
 * price scrolling, and hands the same touch stream to a GestureDetector whose ScrollListener
 * handles flings. A drag starts lazily on the first one-pointer Move. That Move snapshots the raw
 * touch point, the viewport x coordinate and the panel's YTransformation. Every later Move is
 * applied as an offset from that snapshot rather than from the previous event. Any Down, Up,
 * Cancel or pointer change ends the drag, so the next Move takes a fresh snapshot. Dispose unhooks
 * the Touch handler and disposes the listener and detector.
 */
using System;
using Android.Views;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Performance;
using Common.Domain.TestInstrumentation;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.ViewModels.Chart.Extensions;
using Mobile.ViewModels.Chart.Panels;

#nullable enable

namespace Mobile.Droid.miriNex.Views.Chart.Scroll
{
    public class ScrollController : MemoryTrackingObject, IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ScrollController");
        private readonly IChartContext _chartContext;
        private readonly ChartEdgeEffect _edgeEffect;
        private readonly GestureDetector _gestureDetector;
        private readonly IGridArea _gridArea;
        private readonly IPanelContext _panelContext;
        private readonly IPanelViewModel _panelViewModel;
        private readonly ScrollListener _scrollListener;
        /// <summary>
        /// Chart-wide scroll state. StartDrag records this panel's context in it, and EndDrag
        /// clears it.
        /// </summary>
        private readonly ScrollState _scrollState;
        private readonly IViewPort _viewPort;
        /// <summary>
        /// Raw screen x at drag start. Each Move's pixel offset is measured from it.
        /// </summary>
        private float _initialX;
        /// <summary>
        /// Viewport x coordinate captured at drag start. Each Move derives the new position from
        /// it, so rounding does not build up across events.
        /// </summary>
        private ChartXCoordinate _initialXCoordinate;
        private float _initialY;
        /// <summary>
        /// Starts as the panel's transformation at construction and is replaced with the current
        /// one in each StartDrag. Vertical scrolling is always computed relative to it.
        /// </summary>
        private IYTransformation _initialYTransformation;
        private bool _isDragging;

        public ScrollController(
            IGridArea gridArea,
            IPanelViewModel panelViewModel,
            IChoreographer choreographer)
        {
            _gridArea = gridArea;

            _panelViewModel = panelViewModel;
            // The controller listens to raw Touch events on the grid area. The subscription lasts
            // until Dispose removes it.
            _gridArea.Touch += OnTouch;
            _edgeEffect = _gridArea.EdgeEffect;

            _panelContext = _panelViewModel.PanelContext;
            _chartContext = _panelContext.ChartContext;
            _viewPort = _chartContext.ViewPort;
            _scrollState = _chartContext.ScrollState;

            _scrollListener = new ScrollListener(_gridArea, panelViewModel, choreographer);
            _gestureDetector = new GestureDetector(_gridArea.Context, _scrollListener);

            // Captured here as well as in StartDrag, so the field is never null before the first
            // drag.
            _initialYTransformation = _panelContext.YTransformation;
        }

        private void OnTouch(object? sender, View.TouchEventArgs e)
        {
            using (SystemTrace.Measure())
            {
                var chartMode = _chartContext.Mode.Value;

                // When the chart mode forbids interaction, the event goes neither to the gesture
                // detector nor to the drag logic.
                if (!chartMode.IsInteractionAllowed())
                {
                    return;
                }

                // The detector receives every allowed event, including Move, so ScrollListener can
                // detect Down and fling gestures in parallel with the drag handled here.
                _gestureDetector.OnTouchEvent(e.Event);

                if (e.Event == null)
                {
                    return;
                }

                switch (e.Event.Action)
                {
                    // Any pointer going down or up ends the drag and releases the edge glow. When
                    // a second finger lifts, the next Move therefore re-anchors at the current
                    // position instead of jumping by the offset accumulated before the pinch.
                    case MotionEventActions.Down:
                    case MotionEventActions.Up:
                    case MotionEventActions.Cancel:
                    case MotionEventActions.PointerDown:
                    case MotionEventActions.PointerUp:
                    case MotionEventActions.Pointer2Down:
                    case MotionEventActions.Pointer2Up:
                    case MotionEventActions.Pointer3Down:
                    case MotionEventActions.Pointer3Up:
                        EndDrag();
                        _edgeEffect.ReleaseOverScroll();
                        break;

                    case MotionEventActions.Move:

                        // Multi-finger moves are left to the zoom handling. Only single-pointer
                        // moves drag.
                        if (e.Event.PointerCount != 1)
                        {
                            break;
                        }

                        var x = e.Event.RawX;
                        var y = e.Event.RawY;

                        // Raw coordinates can be NaN. Using them would turn the viewport and
                        // transformation into NaN, so the event is dropped.
                        if (double.IsNaN(x) || double.IsNaN(y))
                        {
                            _logger.Info($"Skip NaN {nameof(OnTouch)}: {x}, {y}");
                            return;
                        }

                        if (!_isDragging)
                        {
                            StartDrag(e);
                        }

                        var deltaX = x - _initialX;
                        var deltaY = y - _initialY;

                        var zoomParameters = _chartContext.ZoomParameters;

                        // For example, starting at index 100 and moving 50 pixels right asks for
                        // the position 50 pixels' worth of bars earlier at the current zoom. That
                        // target is recomputed from the initial coordinate each time.
                        var xCoordinate = _initialXCoordinate.MoveByPixels(deltaX, zoomParameters);

                        // ChangePosition may clamp the requested coordinate. The viewport's actual
                        // coordinate is read back right after to find out by how much.
                        _panelViewModel.ChangePosition(xCoordinate);

                        ChartXCoordinate actualXCoordinate = _viewPort.XCoordinate;

                        // A positive distance between the requested and the actual coordinate
                        // means the drag went past a data edge. The glow is shown on the left for
                        // rightward drags and on the right for leftward ones.
                        var pixelDelta = xCoordinate.GetPixelDistance(actualXCoordinate, zoomParameters);

                        if (pixelDelta > 0)
                        {
                            var overScrollSide = deltaX > 0 ? OverScrollSide.Left : OverScrollSide.Right;
                            _edgeEffect.SetOverScroll(pixelDelta, overScrollSide);
                        }

                        // The vertical offset shifts the initial transformation. Setting ScaleMode
                        // to Manual then marks the vertical range as user-controlled.
                        var yScrolledTransformation = _initialYTransformation.MoveByPixels(deltaY);
                        _panelContext.YTransformation = yScrolledTransformation;
                        _panelViewModel.ScaleMode = ScaleMode.Manual;
                        break;
                }
            }
        }

        private void EndDrag()
        {
            _isDragging = false;
            // Clearing the scrolling panel tells the shared scroll state that no drag is active on
            // this panel.
            _scrollState.ScrollingPanelContext = null;
        }

        private void StartDrag(View.TouchEventArgs e)
        {
            _isDragging = true;

            if (e.Event != null)
            {
                _initialX = e.Event.RawX;
                _initialY = e.Event.RawY;

                if (double.IsNaN(_initialX) || double.IsNaN(_initialY))
                {
                    _logger.Info($"Skip NaN {nameof(StartDrag)}: {e.Event.RawX}, {e.Event.RawY}");
                    _isDragging = false;

                    return;
                }
            }

            // The snapshot is taken only when the NaN check passes. The anchors and
            // ScrollingPanelContext then describe the same moment.
            _initialXCoordinate = _viewPort.XCoordinate;
            _initialYTransformation = _panelContext.YTransformation;
            _scrollState.ScrollingPanelContext = _panelContext;
        }

        public void Dispose()
        {
            // Unsubscribing first ensures no touch reaches the detector or listener after they are
            // disposed.
            _gridArea.Touch -= OnTouch;

            _scrollListener.Dispose();
            _gestureDetector.Dispose();
        }
    }
}
