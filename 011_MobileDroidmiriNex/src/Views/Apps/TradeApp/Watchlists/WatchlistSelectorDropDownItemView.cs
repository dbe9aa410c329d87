/*
 * Row in the watchlist combo box drop-down, built for one watchlist view model. The private
 * constructor leaves CreateAndInitialize as the only way to create it. That factory's signature
 * matches the creator the header holder passes to SetDropdownItemViewCreator, and it calls
 * Initialize before returning the view.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Core.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlists
{
    public class WatchlistSelectorDropDownItemView : BaseListItemView<WatchlistSelectorDropDownItemView, IWatchlistViewModel>
    {
        private WatchlistSelectorDropDownItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
            : base(layoutInflaterHolder, dataContext, parent, templateId)
        {
        }

        public static WatchlistSelectorDropDownItemView CreateAndInitialize(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
        {
            WatchlistSelectorDropDownItemView view = new WatchlistSelectorDropDownItemView(layoutInflaterHolder, dataContext, parent, templateId);
            view.Initialize();
            return view;
        }

        protected override void CreateBindings(BindingDescriptionSet<WatchlistSelectorDropDownItemView, IWatchlistViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Looked up once because three bindings share it: visibility follows IsRemovable,
            // while click and enabled state follow RemoveWatchlistCommand.
            View removeButtonView = Content.FindViewById(Resource.Id.watchlist_selector_drop_down_item_remove_button);

            bindingSet
                .BindText(Content.FindViewById<TextView>(Resource.Id.watchlist_selector_drop_down_item_text), vm => vm.Name)
                .BindVisibility(removeButtonView, vm => vm.IsRemovable)
                .BindClickAndEnability(removeButtonView, vm => vm.RemoveWatchlistCommand)
                .BindLongClick(Content, vm => vm.EditWatchlistCommand);
        }
    }
}
