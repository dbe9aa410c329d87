/*
 * Drives drag-to-reorder for the edit-watchlist list through ItemTouchHelper. Rows move only up
 * and down, and long-press drag is off, so a drag starts only when code asks for one. During a
 * drag, each hop is shown at once through NotifyItemMoved. The view model is told only once, in
 * ClearView, and only when the start index differs from the final adapter position.
 */
using System;
using AndroidX.RecyclerView.Widget;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Common.Domain.Application;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using RecyclerItemTouchHelper = AndroidX.RecyclerView.Widget.ItemTouchHelper;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlists;

public class EditWatchlistViewCallback : RecyclerItemTouchHelper.Callback
{
    private IMainThreadDispatcher _mainThreadDispatcher;

    /// <summary>
    /// -1 means no drag is in progress; otherwise it holds the adapter position where the current
    /// drag began.
    /// </summary>
    private int _dragIndex = -1;

    public override bool IsLongPressDragEnabled => false;

    public EditWatchlistViewCallback(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
        : base(javaReference, transfer)
    {
    }

    public EditWatchlistViewCallback()
    {
    }

    public override int GetMovementFlags(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder)
    {
        // The swipe flags are 0, so no row can be swiped away.
        const int dragFlags = ItemTouchHelper.Up | ItemTouchHelper.Down;

        return MakeMovementFlags(dragFlags, 0);
    }

    public override bool OnMove(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, RecyclerView.ViewHolder target)
    {
        // Refusing a footer target keeps rows from being dropped past the add-symbols footer; any
        // other target is accepted.
        return target is not EditWatchlistFooterRecyclerViewHolder;
    }

    public override void OnMoved(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, int fromPos, RecyclerView.ViewHolder target, int toPos, int x, int y)
    {
        base.OnMoved(recyclerView, viewHolder, fromPos, target, toPos, x, y);

        if (recyclerView is not DecoratedRecyclerView decoratedRecyclerView)
        {
            return;
        }

        // Only the first hop records the start. For example, dragging row 2 to 3 and then to 4
        // gives OnMoved(2,3) and then OnMoved(3,4), and _dragIndex stays 2.
        if (_dragIndex < 0)
        {
            _dragIndex = fromPos;
        }

        decoratedRecyclerView.Adapter?.NotifyItemMoved(fromPos, toPos);
    }

    public override void ClearView(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder)
    {
        // The index is copied and cleared before any early return, so the next drag starts fresh
        // even when nothing is reported.
        var oldDragIndex = _dragIndex;
        _dragIndex = -1;

        base.ClearView(recyclerView, viewHolder);

        if (viewHolder == null)
        {
            return;
        }

        // Undoes the Surface1 color that OnSelectedChanged set when the drag began.
        viewHolder.ItemView.SetSurface0BackgroundColor();

        if (recyclerView is not DecoratedRecyclerView decoratedRecyclerView)
        {
            return;
        }

        var newPosition = viewHolder.AdapterPosition;

        // In the example above, old 2 and new 4 call Move(2, 4). A drag that comes back to row 2,
        // or a holder with position -1, sends nothing.
        if (oldDragIndex < 0 || newPosition < 0 || oldDragIndex == newPosition)
        {
            return;
        }

        ReallyMoved(decoratedRecyclerView, oldDragIndex, newPosition);
    }

    public override void OnSelectedChanged(RecyclerView.ViewHolder viewHolder, int actionState)
    {
        base.OnSelectedChanged(viewHolder, actionState);

        switch (actionState)
        {
            case ItemTouchHelper.ActionStateDrag when viewHolder is not null:
                viewHolder.ItemView.SetSurface1BackgroundColor();
                break;
        }
    }

    private void ReallyMoved(DecoratedRecyclerView recyclerView, int dragIndex, int dropIndex)
    {
        // The view model comes from the footer data context, so the move is dropped if that
        // context is not an IEditWatchlistViewModel.
        var viewModel = recyclerView.FooterDataContext as IEditWatchlistViewModel;

        ResolveMainThreadDispatcherIfNeeded();

        // Move is queued through the main-thread dispatcher, and the returned task is not awaited.
        _mainThreadDispatcher
            .NotNull()
            .ExecuteAsync(() =>
            {
                viewModel?.Move(dragIndex, dropIndex);
            });
    }

    private void ResolveMainThreadDispatcherIfNeeded()
    {
        if (_mainThreadDispatcher is not null)
        {
            return;
        }

        // Resolved lazily on the first drop and reused afterwards.
        _mainThreadDispatcher = RootResolver.Instance.Resolve<IMainThreadDispatcher>();
    }

    public override void OnSwiped(RecyclerView.ViewHolder viewHolder, int direction)
    {
    }
}
