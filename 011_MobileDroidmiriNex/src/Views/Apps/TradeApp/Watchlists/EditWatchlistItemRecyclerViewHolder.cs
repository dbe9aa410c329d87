/*
 * Shows one watchlist row in edit mode. The row has a visible drag handle that starts a drag on
 * the shared ItemTouchHelper when pressed, and a checkbox that runs the view model's toggle
 * command. Touch and click handlers are added when the view is attached to the window and removed
 * when it is detached. The checkbox state is written from IncludableSymbolViewModel.IsIncluded
 * during the secondary-property refresh.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Core.Framework.Extension.Threading;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using System;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlists;

public class EditWatchlistItemRecyclerViewHolder : WatchlistItemRecyclerViewHolderBase<IEditWatchlistSymbolViewModel>
{
    private readonly ItemTouchHelper _itemTouchHelper;

    public EditWatchlistItemRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context, ItemTouchHelper itemTouchHelper) : base(itemView, context)
    {
        _itemTouchHelper = itemTouchHelper;
    }

    /// <summary>
    /// These views are looked up on every access rather than cached in fields.
    /// </summary>
    private ImageView DragAndDropImageView
    {
        get { return this.FindViewById<ImageView>(Resource.Id.watchlist_symbols_edit_drag_and_drop_image_view); }
    }

    private CheckBox IsIncludedIntoWatchlistCheckBox
    {
        get { return this.FindViewById<CheckBox>(Resource.Id.watchlist_symbols_edit_is_included_checkbox_image_view); }
    }
    
    /// <summary>
    /// The click only runs the toggle command. The displayed checked state is written later from
    /// the view model in OnIsIncludedIntoWatchlistUpdated, not taken from the click.
    /// </summary>
    private void OnIsIncludedClick(object? sender, EventArgs e)
    {
        CurrentViewModel?.IncludableSymbolViewModel.ToggleIsIncludedCommand.Execute();
    }

    public override void OnAttachedToWindow()
    {
        base.OnAttachedToWindow();
        DragAndDropImageView.Visibility = ViewStates.Visible;
        // Handlers added here are removed in OnDetachedFromWindow. Without that pairing, each
        // re-attach of a recycled view would add another handler, and a single click would run the
        // command several times.
        DragAndDropImageView.Touch += OnDragAndDropImageTouch;
        
        IsIncludedIntoWatchlistCheckBox.Click += OnIsIncludedClick;
    }

    private void OnDragAndDropImageTouch(object? sender, View.TouchEventArgs e)
    {
        // Only the press event starts the drag, so it begins as soon as the handle is touched.
        // Move and up events are ignored, and ItemTouchHelper is handed this holder as the item to
        // move.
        if (e.Event?.Action == MotionEventActions.Down)
        {
            _itemTouchHelper.StartDrag(this);
        }
    }

    public override void OnDetachedFromWindow()
    {
        DragAndDropImageView.Touch -= OnDragAndDropImageTouch;
        
        IsIncludedIntoWatchlistCheckBox.Click -= OnIsIncludedClick;
        base.OnDetachedFromWindow();
    }


    protected override void ScheduleUpdateSecondaryProperties()
    {
        base.ScheduleUpdateSecondaryProperties();
        // Adds the checkbox refresh to the secondary updates scheduled by the base.
        ScheduleForUIThread(CurrentViewModel, OnIsIncludedIntoWatchlistUpdated);
    }

    protected override void OnIsIncludedIntoWatchlistUpdated()
    {
        base.OnIsIncludedIntoWatchlistUpdated();
        
        // With no view model bound, the checkbox shows unchecked.
        IsIncludedIntoWatchlistCheckBox.Checked = CurrentViewModel?.IncludableSymbolViewModel.IsIncluded ?? false;
    }
}
