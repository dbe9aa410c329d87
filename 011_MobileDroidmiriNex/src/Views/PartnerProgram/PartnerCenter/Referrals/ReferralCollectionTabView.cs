/*
 * Hosts the referrals tab as a decorated recycler view with a header, item rows and a footer. Each
 * of the three gets its own holder creator. The items come from Referrals, while the header and
 * footer both receive the whole collection view model, so the footer can show totals.
 */
using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals;

namespace Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.Referrals
{
    public class ReferralCollectionTabView : TabFragment<ReferralCollectionViewModel>
    {
        protected override int LayoutId => Resource.Layout.fragment_referral_collection;

        /// <summary>
        /// The base call runs first so the tab's shared bindings are registered alongside these.
        /// </summary>
        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<ReferralCollectionViewModel>, ReferralCollectionViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            var recyclerView = view.FindViewById<DecoratedRecyclerView>(Resource.Id.ReferralsRecyclerView);
            // Holder creators are set before any binding is added, so they are in place when
            // items, header or footer contexts are supplied.
            recyclerView.SetViewHolderCreator((itemView, context) => new ReferralCollectionRecyclerViewHolder(itemView, context));
            recyclerView.SetHeaderViewHolderCreator((itemView, context) => new ReferralCollectionHeaderRecyclerViewHolder(itemView, context));
            recyclerView.SetFooterViewHolderCreator((itemView, context) => new ReferralCollectionFooterRecyclerViewHolder(itemView, context));

            // The chain binds the header context, then the item source, then the footer context,
            // all on the same recycler view. Header and footer share the same view model instance.
            bindingSet.BindHeaderContext(recyclerView, vm => vm).BindItemsSource(recyclerView, vm => vm.Referrals).BindFooterContext(recyclerView, vm => vm);
        }
    }
}
