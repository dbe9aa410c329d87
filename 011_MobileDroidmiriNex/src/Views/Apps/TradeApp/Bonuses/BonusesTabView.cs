/*
 * Shows the bonuses tab as a decorated recycler list with a header, one row per bonus and a
 * footer, plus a notice layout tied to loading. The holder creators are registered on the list
 * before the bindings are added to the binding set.
 */
using Android.Widget;
using Android.Views;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Core.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Bonuses
{
    public class BonusesTabView : TabFragment<BonusesTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.TabBonusesView;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<BonusesTabViewModel>, BonusesTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            
            // The header, the item rows and the footer each get their own view-holder type.
            BonusesListView
                .SetHeaderViewHolderCreator((itemView, context) => new BonusesHeaderRecyclerViewHolder(itemView, context))
                .SetViewHolderCreator((itemView, context) => new BonusesRecyclerViewHolder(itemView, context))
                .SetFooterViewHolderCreator((itemView, context) => new BonusesFooterRecyclerViewHolder(itemView, context));

            // The header and footer both use the tab view model itself as their context. Rows come
            // from its Items collection.
            bindingSet
                .BindHeaderContext(BonusesListView, vm => vm)
                .BindItemsSource(BonusesListView, vm => vm.Items)
                .BindFooterContext(BonusesListView, vm => vm);

            // The notice layout is shown or hidden by the loading status's IsLoading flag. It is
            // found on the inflated view directly.
            bindingSet
                .BindVisibility(view.FindViewById(Resource.Id.earn_buy_more_notif_layout), vm => vm.LoadingStatusViewModel.IsLoading);
        }

        /// <summary>
        /// Looked up by id anew on each access.
        /// </summary>
        private DecoratedRecyclerView BonusesListView { get { return FindViewById<DecoratedRecyclerView>(Resource.Id.bonuses); } }
    }
}
