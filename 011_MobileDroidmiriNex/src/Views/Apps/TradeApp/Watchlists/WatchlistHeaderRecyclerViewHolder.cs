/*
 * Row holder for the top of the watchlist screen: an add button, an edit button and a combo box of
 * watchlists, all bound to one header view model. The buttons are tied to the add and edit
 * commands. The combo box is tied to the watchlist list, its selected item, the create command and
 * WatchlistsAreReady. Its adapter is then given three factory methods that build the footer, the
 * drop-down rows and the selected-item view. Attach, detach and recycle events are only logged.
 */
using AndroidX.ConstraintLayout.Widget;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Core.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlists;

public class WatchlistHeaderRecyclerViewHolder : BaseRecyclerViewHolder<IWatchlistHeaderViewModel>
{
    public WatchlistHeaderRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
    {
    }

    private ComboBoxWithFooter WatchListItemsSpinner => FindViewById<ComboBoxWithFooter>(Resource.Id.watchlist_header_watchlists_spinner);

    private ImageButton AddButton => FindViewById<ImageButton>(Resource.Id.watchlist_header_add_symbol);

    private ImageButton EditButton => FindViewById<ImageButton>(Resource.Id.watchlist_header_edit_button);

    #region RecyclerViewHolder Members

    protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IWatchlistHeaderViewModel>, IWatchlistHeaderViewModel> bindingSet)
    {
        bindingSet
            .BindClickAndEnability(AddButton, vm => vm.AddSymbolsCommand)
            .BindClickAndEnability(EditButton, vm => vm.EditSymbolsCommand)
            .BindComboBoxWithFooter(WatchListItemsSpinner, vm => vm.Watchlists, vm => vm.SelectedWatchlist, vm => vm, vm => vm.CreateWatchlistCommand, vm => vm.WatchlistsAreReady);

        WatchListItemsSpinner.Adapter
            .SetFooterViewCreator(WatchlistSelectorFooterView.CreateAndInitialize)
            .SetDropdownItemViewCreator(WatchlistSelectorDropDownItemView.CreateAndInitialize)
            .SetSelectedItemViewCreator(WatchlistSelectorSelectedItemView.CreateAndInitialize);
    }

    public override void OnAttachedToWindow()
    {
        base.OnAttachedToWindow();
        _logger.Info($"Attached to window");
    }

    public override void OnDetachedFromWindow()
    {
        base.OnDetachedFromWindow();
        _logger.Info($"Detached from window");
    }

    public override void OnViewRecycled()
    {
        base.OnViewRecycled();
        _logger.Info($"Recycled");
    }

    #endregion

    #region Fields

    /// <summary>
    /// Static, so one logger serves every header holder.
    /// </summary>
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(WatchlistHeaderRecyclerViewHolder));

    #endregion
}
