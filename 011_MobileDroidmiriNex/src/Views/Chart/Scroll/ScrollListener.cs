/*
 * Drives kinetic horizontal scrolling after a fling is detected by the GestureDetector that
 * ScrollController feeds. OnFling checks the distance and velocity thresholds and the viewport
 * index. If they pass, it starts a SharpStopAnimation that decays velocityX to zero, then
 * schedules frames on the choreographer. Each frame multiplies the current animated velocity by
 * the elapsed time to get a pixel step and moves the panel, allowing overscroll. When the position
 * is clamped, the frame hands the velocity to the edge effect and stops. A Down event, a chart
 * mode that forbids interaction, or the animation finishing all stop the fling, which raises
 * FlingFinished once. Each scheduled frame gets a fresh cancellation token. Dispose cancels the
 * last one and drops references.
 */
using System;
using System.Threading;
using Android.Views;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Performance;
using Common.Domain.MemoryProfiling;
using Common.Domain.TestInstrumentation;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Animations;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Extensions;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Extensions;

#nullable enable

namespace Mobile.Droid.miriNex.Views.Chart.Scroll
{
    public class ScrollListener : GestureDetector.SimpleOnGestureListener
    {
        private readonly SharpStopAnimation _valueAnimation;
        private IChartContext? _chartContext;
        private IChoreographer? _choreographer;
        /// <summary>
        /// Only the token of the most recently scheduled frame is kept. Recreating it cancels any
        /// frame still pending, so at most one frame callback is outstanding.
        /// </summary>
        private CancellationTokenSource? _choreographerCancellationTokenSource;
        private ChartEdgeEffect? _edgeEffect;
        /// <summary>
        /// Guards StopFling so that FlingFinished is raised only for a fling that was actually
        /// started.
        /// </summary>
        private bool _flingInProgress;
        /// <summary>
        /// Time of the last applied movement. Frames that move less than a pixel do not update it,
        /// so elapsed time accumulates until the step reaches one pixel.
        /// </summary>
        private DateTime _lastMovementTime;
        private IPanelViewModel? _panelViewModel;
        /// <summary>
        /// The magnitude-limited step from the previous applied frame. It is null until the first
        /// move of the listener's lifetime.
        /// </summary>
        private int? _previousDelta;

        public ScrollListener(
            IGridArea gridArea,
            IPanelViewModel panelViewModel,
            IChoreographer choreographer)
        {
            MemoryMonitorService.Add(this);

            _panelViewModel = panelViewModel;
            _choreographer = choreographer;
            _chartContext = _panelViewModel.PanelContext.ChartContext;

            _valueAnimation = new SharpStopAnimation();

            _edgeEffect = gridArea.EdgeEffect;

            // A mode change that forbids interaction stops a running fling. The subscription is
            // removed in Dispose.
            _chartContext.Mode.Invalidated += OnChartModeInvalidated;
        }
        
        private void OnChartModeInvalidated()
        {
            if (!IsScrollingAllowed())
            {
                StopFling();
            }
        }

        private bool IsScrollingAllowed()
        {
            var chartMode = _chartContext!.Mode.Value;

            return chartMode.IsInteractionAllowed();
        }

        public override bool OnDown(MotionEvent? e)
        {
            // Any new touch stops an ongoing fling, so a tap halts the kinetic scroll.
            StopFling();

            return base.OnDown(e);
        }

        private void StopFling()
        {
            using (SystemTrace.Measure())
            {
                if (!_flingInProgress)
                {
                    return;
                }

                _flingInProgress = false;
                _chartContext!.FlingEffect.RaiseFlingFinished();
            }
        }

        public override bool OnFling(MotionEvent? e1, MotionEvent? e2, float velocityX, float velocityY)
        {
            // The base implementation handles flings without both events, since the horizontal
            // distance cannot be computed.
            if (e1 == null || e2 == null)
            {
                return base.OnFling(e1, e2, velocityX, velocityY);
            }

            using (SystemTrace.Measure())
            {
                // Both the horizontal travel and the speed are converted with ToDiu before the
                // thresholds of 80 and 300 are applied. A fast but short swipe therefore does not
                // fling.
                var sideLengthInInches = Math.Abs(e2.RawX - e1.RawX).ToDiu();
                var velocityXInInches = (Math.Abs(velocityX)).ToDiu();

                var enoughXLength = sideLengthInInches >= 80;
                var enoughVelocityX = velocityXInInches >= 300;
                // A fling is started only when the viewport index is not greater than
                // DefaultStartIndex.
                var chartPair = _chartContext!.ViewPort.XCoordinate.Index > _chartContext.ViewPort.DefaultStartIndex;

                if (enoughXLength && enoughVelocityX)
                {
                    if (!chartPair)
                    {
                        var animationTime = GetAnimationTimeForVelocity(velocityX);

                        // The animation runs from the gesture's signed velocityX down to zero. Its
                        // sign therefore sets the scroll direction for the whole fling.
                        _valueAnimation.Start(velocityX, 0, TimeSpan.FromMilliseconds(animationTime));
                        StartFling(animationTime);
                    }
                }

                return base.OnFling(e1, e2, velocityX, velocityY);
            }
        }

        /// <summary>
        /// Duration scales linearly with speed, capped at one second. For instance, if
        /// 500.ToPixels() were 1000, a velocity of -250 would give 250 ms, and anything above 1000
        /// would give 1000 ms.
        /// </summary>
        private static int GetAnimationTimeForVelocity(float velocity)
        {
            var maxVelocity = 500.ToPixels();
            var absoluteVelocity = Math.Abs(velocity);

            if (absoluteVelocity > maxVelocity)
            {
                return 1000;
            }

            var time = absoluteVelocity / maxVelocity * 1000;

            return (int)time;
        }

        private void StartFling(int flingTimeMilliseconds)
        {
            // The timestamp is reset before the first frame, so the first step covers only the
            // time since the fling began.
            _lastMovementTime = DateTime.UtcNow;
            _flingInProgress = true;

            ScheduleNextAnimationFrame();

            // Listeners are told the expected duration after the first frame is scheduled.
            _chartContext!.FlingEffect.RaiseFlingStarted(flingTimeMilliseconds);
        }

        private CancellationToken RecreateChoreographerCancellationToken()
        {
            // Cancelling the previous source keeps a stale scheduled frame from running alongside
            // the new one.
            _choreographerCancellationTokenSource?.CancelAndDispose();

            _choreographerCancellationTokenSource = new CancellationTokenSource();

            return _choreographerCancellationTokenSource.Token;
        }

        private void ScheduleNextAnimationFrame()
        {
            var cancellationToken = RecreateChoreographerCancellationToken();

            _choreographer!.Schedule(OnAnimationFrame, cancellationToken);
        }

        private void OnAnimationFrame()
        {
            using (SystemTrace.Measure())
            {
                // A frame that arrives after a stop, or after the animation ends, calls StopFling.
                // That call does nothing if the fling was already stopped.
                if (!_flingInProgress ||
                    _valueAnimation.IsFinished())
                {
                    StopFling();

                    return;
                }

                var deltaX = _valueAnimation.GetCurrentValue();

                var timeDelta = (DateTime.UtcNow - _lastMovementTime).TotalSeconds;

                // Velocity times elapsed seconds gives the pixel step. For example, 1200 at 0.016
                // s yields 19.2, truncated to 19. A step of 0 skips movement but still schedules
                // the next frame.
                var deltaXPerFrame = (int)(deltaX * timeDelta);

                if (Math.Abs(deltaXPerFrame) >= 1)
                {
                    // GetLessByAbs keeps the smaller magnitude of this step and the previous one.
                    // The result is stored for the next frame.
                    var realDelta = _previousDelta == null ? deltaXPerFrame : GetLessByAbs(deltaXPerFrame, _previousDelta.Value);
                    var zoomParameters = _chartContext!.ZoomParameters;

                    var xCoordinate =
                        _chartContext.ViewPort.XCoordinate.MoveByPixels(deltaXPerFrame, zoomParameters);

                    // AllowOverScroll lets the coordinate pass the edge. The actual viewport
                    // coordinate is read back to measure how far it was clamped.
                    _panelViewModel!.ChangePosition(xCoordinate, CoercionMode.AllowOverScroll);
                    _lastMovementTime = DateTime.UtcNow;
                    
                    _previousDelta = realDelta;
                    
                    var actualXCoordinate = _chartContext.ViewPort.XCoordinate;
                    var overScrollDistance = xCoordinate.GetPixelDistance(actualXCoordinate, zoomParameters);

                    // Any clamping means an edge was hit. The current animated velocity is passed
                    // to the edge effect as an absorb on the side opposite the movement, and the
                    // fling ends.
                    if (overScrollDistance > 0)
                    {
                        var overScrollSide = deltaXPerFrame > 0 ? OverScrollSide.Left : OverScrollSide.Right;
                        _edgeEffect!.SetAbsorb((int)deltaX, overScrollSide);

                        StopFling();

                        return;
                    }
                }

                // Each frame schedules the next one, which keeps the loop running until a stop
                // condition returns early.
                ScheduleNextAnimationFrame();
            }
        }

        /// <summary>
        /// For example, (5, -3) returns -3 and (-2, 4) returns -2. When the magnitudes are equal,
        /// the second value is returned.
        /// </summary>
        private static int GetLessByAbs(int firstValue, int secondValue)
        {
            if (Math.Abs(firstValue) >= Math.Abs(secondValue))
            {
                return secondValue;
            }

            return firstValue;
        }

        ~ScrollListener()
        {
            MemoryMonitorService.Remove();
        }

        /// <summary>
        /// Only a disposing call unsubscribes from mode changes and cancels the pending frame.
        /// References are nulled in both paths, so later callbacks would hit the null-forgiving
        /// dereferences.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _chartContext!.Mode.Invalidated -= OnChartModeInvalidated;
                _choreographerCancellationTokenSource?.CancelAndDispose();
            }

            _edgeEffect = null;
            _chartContext = null;
            _panelViewModel = null;
            _choreographer = null;

            base.Dispose(disposing);
        }
    }
}
