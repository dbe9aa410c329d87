/*
 * Builds the header row above the rank list in the refer tab. It only sets the rank and commission
 * column titles from localized strings after base localization and adds no bindings.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab;
using static Mobile.LocalizedStrings.MobileStrings;

namespace Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.Refer
{
    public class RanksCollectionHeaderRecyclerViewHolder : BaseRecyclerViewHolder<IReferTabViewModel>
    {
        public RanksCollectionHeaderRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView,
            context)
        {
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // The rank name and commission view ids match those of the item holder, so the header
            // titles line up with the row fields.
            view.FindViewById<TextView>(Resource.Id.RankNameTextView).Text = ReferralProgram_Rank;
            view.FindViewById<TextView>(Resource.Id.RankCommissionTextView).Text = Commission;
        }
    }
}
