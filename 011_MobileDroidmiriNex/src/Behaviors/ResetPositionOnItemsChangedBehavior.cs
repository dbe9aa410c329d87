/*
 * Keeps a DecoratedRecyclerView scrolled to its first item. It does this by handling the adapter's
 * DataSetChanged event and by queuing one extra reset on the UI dispatcher, at below-normal
 * priority, right after attaching. Each reset scrolls to position 0 only when the adapter has
 * items. Dispose cancels that queued reset if it hasn't run yet and unsubscribes, so the behavior
 * runs until the returned IDisposable is disposed.
 */
using System;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Common.Domain.Application;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;

namespace Mobile.Droid.miriNex.Behaviors
{
    public sealed class ResetPositionOnItemsChangedBehavior : IDisposable
    {
        private readonly DecoratedRecyclerViewAdapter _adapter;
        private readonly PrivateCancellationToken _privateCancellationToken;
        private readonly global::AndroidX.RecyclerView.Widget.RecyclerView _recyclerView;

        private ResetPositionOnItemsChangedBehavior(DecoratedRecyclerView recyclerView,
                                                    IUIThreadDispatcher uiThreadDispatcher)
        {
            _recyclerView = recyclerView;
            // The adapter must already be set on the view and be a DecoratedRecyclerViewAdapter: a
            // wrong type throws here, and a missing adapter fails on the subscription below.
            _adapter = (DecoratedRecyclerViewAdapter) _recyclerView.GetAdapter();
            _privateCancellationToken = new PrivateCancellationToken();
            _adapter.DataSetChanged += ResetPosition;
            uiThreadDispatcher.ExecuteAsync(ResetPosition, DispatcherPriority.BelowNormal, _privateCancellationToken.PublicToken);
        }

        public static IDisposable Attach(DecoratedRecyclerView recyclerView)
        {
            return new ResetPositionOnItemsChangedBehavior(recyclerView, RootResolver.Instance.Resolve<IUIThreadDispatcher>());
        }

        private void ResetPosition()
        {
            if (_adapter.ItemCount > 0)
            {
                _recyclerView.ScrollToPosition(0);
            }
        }

        public void Dispose()
        {
            _privateCancellationToken.Cancel();

            _adapter.DataSetChanged -= ResetPosition;
        }
    }
}
