/*
 * Scrolls a recycler view so that a bound item index sits at the top. Each non-null value is
 * stored, and a scroll is posted to the UI thread dispatcher under a private cancellation token.
 * The scroll asks the layout manager to position the item and then reads back the first fully
 * visible position. If that is -1 with no children, a one-shot LayoutChange handler waits for
 * children and posts the scroll again. Disposal cancels pending dispatches and removes that
 * handler.
 */
using System.Linq;
using Android.Runtime;
using AndroidX.RecyclerView.Widget;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Instrumentation;
using Core.Framework.Extension.Threading;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Common.Domain.Application;

namespace Mobile.Droid.miriNex.Bindings
{
    [Preserve(AllMembers = true)]
    public class IndexToScrollBinding : MvxAndroidTargetBinding<DecoratedRecyclerViewBase, int?>
    {
        private readonly ILogger _logger;
        private readonly IPrivateCancellationToken _privateCancellationToken;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private readonly DecoratedRecyclerViewBase _view;
        private int? _indexToScroll;

        public IndexToScrollBinding(DecoratedRecyclerViewBase view)
            : base(view)
        {
            _view = view;
            _uiThreadDispatcher = RootResolver.Instance.Resolve<IUIThreadDispatcher>();
            _privateCancellationToken = new PrivateCancellationToken();
            // A runtime id is appended to the logger name so that log lines from different binding
            // instances can be told apart.
            _logger = LoggerFactory.GetClassLogger("IndexToScrollBinding" + RuntimeIdProvider.GenerateId());
        }

        private void DispatchScroll()
        {
            _logger.Info("DispatchScroll, indexToScroll: " + _indexToScroll.ToStringOrNullValue());

            _uiThreadDispatcher.ExecuteAsync(Scroll, DispatcherPriority.Normal, _privateCancellationToken.PublicToken);
        }

        protected override void SetValueImpl(DecoratedRecyclerViewBase target, int? value)
        {
            if (!value.HasValue)
            {
                return;
            }

            // Only the latest index is kept, and a queued scroll reads the field when it runs, so
            // it always uses the newest value.
            _indexToScroll = value.Value;
            DispatchScroll();
        }

        private void Scroll()
        {
            if (!_indexToScroll.HasValue)
            {
                return;
            }

            var indexToScroll = _indexToScroll.Value;
            var firstVisibleItemPosition = GetFirstVisibleItemPosition(indexToScroll);
            // Example: with target 5 and row 5 at the top, no scroll is needed. A null position
            // from another kind of layout manager counts as needing one, but noPosition stays
            // false, so no retry is set up.
            var isNeedToScroll = firstVisibleItemPosition != indexToScroll;
            var noPosition = firstVisibleItemPosition == -1;

            _logger.Info($"isNeedToScroll: {isNeedToScroll}, noPosition: {noPosition}");

            // -1 with no laid-out items means the layout is not ready yet, so the scroll is retried
            // once a layout pass lays out items; any other result ends the retries, even if it
            // differs from the target.
            if (isNeedToScroll && noPosition && _view.GetLayoutManager().ChildCount == 0)
            {
                // Removing the handler before adding it keeps it attached at most once when Scroll
                // runs several times before a layout pass.
                _view.LayoutChange -= OnLayoutChange;
                _view.LayoutChange += OnLayoutChange;
            }
        }

        private void OnLayoutChange(object sender, global::Android.Views.View.LayoutChangeEventArgs e)
        {
            // Layout passes that still produce no children, or a missing layout manager, leave the
            // handler waiting.
            if (!(_view.GetLayoutManager()?.ChildCount > 0))
            {
                return;
            }

            _view.LayoutChange -= OnLayoutChange;
            DispatchScroll();
        }

        private int? GetFirstVisibleItemPosition(int indexToScroll)
        {
            var layoutManager = _view.GetLayoutManager();

            switch (layoutManager)
            {
                case LinearLayoutManager linearLayoutManager:
                    linearLayoutManager.ScrollToPositionWithOffset(indexToScroll, 0);
                    return linearLayoutManager.FindFirstCompletelyVisibleItemPosition();
                case StaggeredGridLayoutManager staggeredGridLayoutManager:
                    staggeredGridLayoutManager.ScrollToPositionWithOffset(indexToScroll, 0);
                    return staggeredGridLayoutManager.FindFirstCompletelyVisibleItemPositions(null).Min();
            }

            return null;
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                _privateCancellationToken.Cancel();
                _view.LayoutChange -= OnLayoutChange;
            }

            base.Dispose(isDisposing);
        }
    }
}
