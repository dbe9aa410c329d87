using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Services.Navigation.BackStack;
using System.Threading.Tasks;

namespace Mobile.Droid.miriNex.Views.Tutorial.Utilities
{
    /// <summary>
    /// Scrolls a NestedScrollView until a child's top is at the top of the view, retrying on the UI
    /// thread until it lands.
    /// </summary>
    public class ScrollToNestedScrollViewItemService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ScrollToNestedScrollViewItemService));

        private readonly IBackStackViewsManagerAdapter _fragmentManagerAdapter;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        /// <summary>
        /// The state is per call; a new ScrollToItem replaces it, so the instance handles one
        /// scroll at a time.
        /// </summary>
        private int _nestedScrollViewId;
        private TaskCompletionSource<object> _taskCompletionSource;
        private int _viewId;

        public ScrollToNestedScrollViewItemService(IBackStackViewsManagerAdapter fragmentManagerAdapter, IUIThreadDispatcher uiThreadDispatcher)
        {
            _fragmentManagerAdapter = fragmentManagerAdapter;
            _uiThreadDispatcher = uiThreadDispatcher;
        }

        public async Task<object> ScrollToItem(int nestedScrollViewId, int viewId, IPublicCancellationToken cancellationToken)
        {
            _nestedScrollViewId = nestedScrollViewId;
            _viewId = viewId;
            _taskCompletionSource = new TaskCompletionSource<object>();

            Scroll(cancellationToken);

            // Completes only when the scroll offset equals the child's top. If the views never
            // appear or the offset never matches, the task waits until the retries are cancelled,
            // which cancels it.
            return await _taskCompletionSource.Task;
        }

        private void Scroll(IPublicCancellationToken cancellationToken)
        {
            var nestedScrollView = _fragmentManagerAdapter.FindViewById<AndroidX.Core.Widget.NestedScrollView>(_nestedScrollViewId);
            var view = _fragmentManagerAdapter.FindViewById<Android.Views.View>(_viewId);

            if (nestedScrollView == null || view == null)
            {
                DispatchScroll(cancellationToken);
                return;
            }

            // The child's Top is relative to its parent, so this assumes the child is a direct
            // child of the scroll content.
            nestedScrollView.ScrollTo(0, view.Top);

            // The scroll can be clamped or pending until layout, so the offset is checked before
            // completing.
            if (nestedScrollView.ComputeVerticalScrollOffset() == view.Top)
            {
                _taskCompletionSource?.SetResult(null);
                return;
            }

            DispatchScroll(cancellationToken);
        }

        private void DispatchScroll(IPublicCancellationToken cancellationToken)
        {
            _logger.Info("Dispatch scroll to NestedScrollView item");

            // The retry is queued at low priority so layout and drawing run between attempts; the
            // token stops the loop, and a cancelled retry cancels the task.
            var taskCompletionSource = _taskCompletionSource;
            _uiThreadDispatcher.ExecuteAsync(() => { Scroll(cancellationToken); }, DispatcherPriority.Low, cancellationToken)
                .ContinueWith(t => { if (t.IsCanceled) taskCompletionSource.TrySetCanceled(); }, TaskScheduler.Default);
        }
    }
}
