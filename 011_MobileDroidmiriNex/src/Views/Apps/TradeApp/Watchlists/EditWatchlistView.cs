/*
 * Shows the watchlist being edited as a list whose rows can be dragged by touch, with a footer
 * bound to the whole view model. When the layout is created, the fragment builds a touch callback
 * and an ItemTouchHelper and attaches the helper to the recycler. Each item holder is handed that
 * helper, and the rows are filled from the view model's Items. Both touch objects are disposed
 * when the layout is destroyed.
 */
using AndroidX.RecyclerView.Widget;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Core.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlists;

public class EditWatchlistView : BaseFullScreenFragment<EditWatchlistViewModel>
{
    private EditWatchlistViewCallback _editWatchlistViewCallback;
    private ItemTouchHelper _itemTouchHelper;
    private DecoratedRecyclerView EditWatchListRecycler => FindViewById<DecoratedRecyclerView>(Resource.Id.edit_watchlist_view_watchlist_content_recycler);

    protected override int LayoutId => Resource.Layout.edit_watchlist_view;

    protected override void OnLayoutCreated()
    {
        base.OnLayoutCreated();

        _editWatchlistViewCallback = new();
        _itemTouchHelper = new(_editWatchlistViewCallback);
        _itemTouchHelper.AttachToRecyclerView(EditWatchListRecycler);
    }

    #region BaseFragment Members

    protected override void CreateBindings(Android.Views.View view, BindingDescriptionSet<BaseFragment<EditWatchlistViewModel>, EditWatchlistViewModel> bindingSet)
    {
        base.CreateBindings(view, bindingSet);

        // The lambda reads _itemTouchHelper when each holder is created, not when this binding is
        // set up, so a holder receives whatever helper the field holds at that moment.
        EditWatchListRecycler.SetViewHolderCreator((itemView, context) => new EditWatchlistItemRecyclerViewHolder(itemView, context, _itemTouchHelper))
            .SetFooterViewHolderCreator((itemView, context) => new EditWatchlistFooterRecyclerViewHolder(itemView, context));

        bindingSet.BindItemsSource(EditWatchListRecycler, vm => vm.Items)
            .BindFooterContext(EditWatchListRecycler, vm => vm);
    }

    #endregion

    protected override void OnLayoutDestroy()
    {
        // Both objects are disposed before the base teardown runs. The null-conditional calls
        // cover a layout destroyed before OnLayoutCreated assigned the fields.
        _editWatchlistViewCallback?.Dispose();
        _itemTouchHelper?.Dispose();

        base.OnLayoutDestroy();
    }

    public bool DoNotMoveRegion => true;
}
