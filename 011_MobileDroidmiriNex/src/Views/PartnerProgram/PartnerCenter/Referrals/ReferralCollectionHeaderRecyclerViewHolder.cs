/*
 * Header row for the referrals list. It only sets the localized column captions for account, own
 * volume and second-level volume over the last 30 days. It declares no data bindings of its own.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.Referrals
{
    /// <summary>
    /// The holder is typed to IReferralCollectionViewModel, but nothing in it reads the model. Its
    /// content is fixed text.
    /// </summary>
    public class ReferralCollectionHeaderRecyclerViewHolder : BaseRecyclerViewHolder<IReferralCollectionViewModel>
    {
        public ReferralCollectionHeaderRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // These ids must exist in the header layout, or the assignments below have no view to
            // write to.
            var accountTextView = view.FindViewById<TextView>(Resource.Id.PartnerAccountTextView);
            var ownVolumeTextView = view.FindViewById<TextView>(Resource.Id.OwnVolumeTextView);
            var secondLevelVolumeTextView = view.FindViewById<TextView>(Resource.Id.SecondLevelVolumeTextView);

            accountTextView.Text = MobileStrings.Account;
            ownVolumeTextView.Text = MobileStrings.OwnVolumeLast30Days;
            secondLevelVolumeTextView.Text = MobileStrings.SecondLevelVolumeLast30Days;
        }
    }
}
