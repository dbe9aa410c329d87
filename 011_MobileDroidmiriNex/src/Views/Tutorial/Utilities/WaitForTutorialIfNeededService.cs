/*
 * Makes a tutorial step wait until the views it will point at are on screen. WaitIfNeeded maps
 * each step to a list of view ids and hands them to WaitForViewReadyForTutorialService. That
 * service checks each id through the back-stack adapter and, while any view is not ready, queues
 * the check again on the UI thread dispatcher until all pass or the token cancels. MenuNavigation
 * also waits on a watchlist readiness service created per call. Steps not listed in the switch
 * return at once without waiting.
 */
using System;
using System.Threading.Tasks;
using Android.Views;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Threading;
using Common.Domain.Tutorial;
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.Droid.miriNex.Views.Tutorial.Utilities
{
    public class WaitForTutorialIfNeededService
    {
        /// <summary>
        /// This field and the dispatcher field are read later only to build the watchlist waiter
        /// for MenuNavigation.
        /// </summary>
        private readonly IBackStackViewsManagerAdapter _fragmentManagerAdapter;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private readonly WaitForViewReadyForTutorialService _waitForViewReadyForTutorialService;
        /// <summary>
        /// Replaced on every MenuNavigation call, so it holds the waiter of the latest such step.
        /// </summary>
        private WaitForWatchlistReadyForTutorialService? _waitForWatchlistReadyForTutorialService;

        public WaitForTutorialIfNeededService(IBackStackViewsManagerAdapter fragmentManagerAdapter, IUIThreadDispatcher uiThreadDispatcher)
        {
            _fragmentManagerAdapter = fragmentManagerAdapter;
            _uiThreadDispatcher = uiThreadDispatcher;
            // One view waiter is shared by all steps, so calls to WaitIfNeeded must not overlap. A
            // second call would replace the first call's ids and completion source.
            _waitForViewReadyForTutorialService = new WaitForViewReadyForTutorialService(fragmentManagerAdapter, uiThreadDispatcher);
        }

        /// <summary>
        /// Completes once the step's views are ready. If a view never becomes ready, passes keep
        /// being queued, and the task ends only through the cancellation path in DispatchWait.
        /// </summary>
        public async Task WaitIfNeeded(TutorialStep step, IPublicCancellationToken publicCancellationToken)
        {
            switch (step)
            {
                case TutorialStep.MenuNavigation:
                    if (_waitForViewReadyForTutorialService != null)
                    {
                        // The view check runs before the watchlist waiter is created, so the
                        // watchlist wait starts only after these three views are ready.
                        await _waitForViewReadyForTutorialService.WaitForViewReady(publicCancellationToken,
                            2131233480, 2131233500, 2131233496);
                    }

                    _waitForWatchlistReadyForTutorialService = new WaitForWatchlistReadyForTutorialService(
                        _fragmentManagerAdapter, _uiThreadDispatcher, publicCancellationToken);

                    await _waitForWatchlistReadyForTutorialService.Task;
                    break;

                case TutorialStep.ChartCloseButton:
                    if (_waitForViewReadyForTutorialService != null)
                    {
                        await _waitForViewReadyForTutorialService.WaitForViewReady(publicCancellationToken,
                            2131233834, 2131233823);
                    }
                    break;

                case TutorialStep.ChartDescriptionClose:
                    if (_waitForViewReadyForTutorialService != null)
                    {
                        await _waitForViewReadyForTutorialService.WaitForViewReady(publicCancellationToken,
                            2131233265, 2131233263);
                    }
                    break;

                case TutorialStep.ChartTimeframes:
                    if (_waitForViewReadyForTutorialService != null)
                    {
                        await _waitForViewReadyForTutorialService.WaitForViewReady(publicCancellationToken,
                            2131233263);
                    }
                    break;

                case TutorialStep.ChartCandlesticks:
                    if (_waitForViewReadyForTutorialService != null)
                    {
                        await _waitForViewReadyForTutorialService.WaitForViewReady(publicCancellationToken,
                            2131233265);
                    }
                    break;

                case TutorialStep.MenuTutorialIndicator:
                    if (_waitForViewReadyForTutorialService != null)
                    {
                        await _waitForViewReadyForTutorialService.WaitForViewReady(publicCancellationToken,
                            2131233849);
                    }
                    break;

                // The four indicator steps share one target id, so they all wait for the same
                // view.
                case TutorialStep.IndicatorParameters:
                case TutorialStep.IndicatorOutput:
                case TutorialStep.IndicatorSettings:
                case TutorialStep.IndicatorColors:
                    if (_waitForViewReadyForTutorialService != null)
                    {
                        await _waitForViewReadyForTutorialService.WaitForViewReady(publicCancellationToken,
                            2131233185);
                    }
                    break;

                case TutorialStep.BottomChartIndicatorButton:
                case TutorialStep.IndicatorClose:
                    if (_waitForViewReadyForTutorialService != null)
                    {
                        await _waitForViewReadyForTutorialService.WaitForViewReady(publicCancellationToken,
                            2131233181);
                    }
                    break;

                case TutorialStep.MenuTutorialRobot:
                case TutorialStep.RobotName:
                case TutorialStep.RobotParameters:
                case TutorialStep.RobotSettings:
                case TutorialStep.RobotStart:
                case TutorialStep.RobotStop:
                    if (_waitForViewReadyForTutorialService != null)
                    {
                        await _waitForViewReadyForTutorialService.WaitForViewReady(publicCancellationToken,
                            2131232452);
                    }
                    break;

                // This uses the same first id as the robot steps above, plus one more view that
                // must also be ready.
                case TutorialStep.RobotClose:
                    if (_waitForViewReadyForTutorialService != null)
                    {
                        await _waitForViewReadyForTutorialService.WaitForViewReady(publicCancellationToken,
                            2131232452, 2131230739);
                    }
                    break;

                case TutorialStep.BottomChartRobotButton:
                    if (_waitForViewReadyForTutorialService != null)
                    {
                        await _waitForViewReadyForTutorialService.WaitForViewReady(publicCancellationToken,
                            2131231993, 2131231991);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Polls for views through the dispatcher. Each pass checks the ids in order and completes the
    /// task when all are ready, otherwise it queues a new pass and stops. State lives in fields, so
    /// only one wait can run at a time.
    /// </summary>
    public class WaitForViewReadyForTutorialService
    {
        private readonly IBackStackViewsManagerAdapter _fragmentManagerAdapter;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private TaskCompletionSource<object>? _taskCompletionSource;
        /// <summary>
        /// Set on each call, and every pass walks these ids again from the start.
        /// </summary>
        private int[] _viewIds;

        public WaitForViewReadyForTutorialService(IBackStackViewsManagerAdapter fragmentManagerAdapter,
        IUIThreadDispatcher uiThreadDispatcher)
        {
            _fragmentManagerAdapter = fragmentManagerAdapter;
            _uiThreadDispatcher = uiThreadDispatcher;
        }

        /// <summary>
        /// The first pass runs synchronously on the caller's thread, so if all views are already
        /// ready the returned task is already complete. The result is always null.
        /// </summary>
        public async Task<object> WaitForViewReady(IPublicCancellationToken cancellationToken, params int[] viewIds)
        {
            _viewIds = viewIds;
            _taskCompletionSource = new TaskCompletionSource<object>();
            Wait(cancellationToken);
            return await _taskCompletionSource.Task;
        }

        private void Wait(IPublicCancellationToken cancellationToken)
        {
            // Example: with ids A and B, where A is ready and B is hidden, the pass queues a
            // re-check and returns. The next pass checks A again before B.
            foreach (int viewId in _viewIds)
            {
                bool isReady = false;
                View? view = _fragmentManagerAdapter.FindViewById<View>(viewId);

                if (view != null)
                {
                    var whereOnScreen = new int[2];
                    view.GetLocationOnScreen(whereOnScreen);
                    var xOnScreen = whereOnScreen[0];
                    var yOnScreen = whereOnScreen[1];

                    // A view counts as ready when it is found, its on-screen location has no
                    // negative coordinate, and its own Visibility is Visible. The visibility of
                    // its ancestors is not checked here.
                    if (xOnScreen >= 0 && yOnScreen >= 0 && view.Visibility == ViewStates.Visible)
                    {
                        isReady = true;
                    }
                }

                if (!isReady)
                {
                    DispatchWait(cancellationToken, viewId);
                    return;
                }
            }

            // Reached only when every id passed in this pass.
            _taskCompletionSource!.SetResult(null!);
        }

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(WaitForViewReadyForTutorialService));

        /// <summary>
        /// Each pass queues the next one at normal priority with no added delay.
        /// </summary>
        private void DispatchWait(IPublicCancellationToken cancellationToken, int id)
        {
            _logger.Info($"Dispatch waiting for view ready {id}");
            // The re-check is queued through the dispatcher rather than looped here, so the UI
            // thread keeps running while it waits. A cancelled re-check cancels the task.
            var taskCompletionSource = _taskCompletionSource!;
            // The continuation runs on the thread pool and uses the captured source rather than
            // the field. It therefore cancels the wait that queued it, even if a later call has
            // replaced the field.
            _uiThreadDispatcher.ExecuteAsync(() => Wait(cancellationToken), DispatcherPriority.Normal, cancellationToken)
                .ContinueWith(t => { if (t.IsCanceled) taskCompletionSource.TrySetCanceled(); }, TaskScheduler.Default);
        }
    }
}
