/*
 * Footer row for the referrals list that shows the summed monthly and group monthly volumes in
 * USD. Its context is the whole referral collection view model, set by the tab. It binds the two
 * total text views and fills the static "Total" caption during localization.
 */
using Android.Views;
using Android.Widget;
using Core.Binding;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.Referrals
{
    /// <summary>
    /// This is typed to the concrete ReferralCollectionViewModel, unlike the header, which uses the
    /// interface. The footer context the tab supplies must therefore be that concrete type.
    /// </summary>
    public class ReferralCollectionFooterRecyclerViewHolder : BaseRecyclerViewHolder<ReferralCollectionViewModel>
    {
        public ReferralCollectionFooterRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<ReferralCollectionViewModel>, ReferralCollectionViewModel> bindingSet)
        {
            var monthlyVolumeTextView = view.FindViewById<TextView>(Resource.Id.MonthlyVolumeTextView);
            var groupMonthlyVolumeTextView = view.FindViewById<TextView>(Resource.Id.GroupMonthlyVolumeTextView);

            // No format parameter is given here, so the totals use whatever default formatting
            // DecimalToStringConverter applies, unlike the history rows' "{0:n2}".
            bindingSet
                .BindText(monthlyVolumeTextView, vm => vm.TotalMonthlyVolumeInUsd, DecimalToStringConverter.Instance)
                .BindText(groupMonthlyVolumeTextView, vm => vm.TotalGroupMonthlyVolumeInUsd, DecimalToStringConverter.Instance);
        }

        protected override void Localize(View view)
        {
            // The base localization runs first, then this label is set from the localized string
            // table.
            base.Localize(view);

            var totalTextView = view.FindViewById<TextView>(Resource.Id.TotalTextView);

            totalTextView.Text = MobileStrings.Total;
        }
    }
}
