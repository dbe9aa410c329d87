/*
 * Renders one referral as a row: account login, own monthly volume and group monthly volume in
 * USD. Each value is converted to text by a type-specific converter. The holder is created by the
 * referral tab for each item in its Referrals collection.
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
    /// The optional backgroundColorId parameter is accepted but not forwarded to the base holder.
    /// </summary>
    public class ReferralCollectionRecyclerViewHolder : BaseRecyclerViewHolder<IReferralViewModel>
    {
        public ReferralCollectionRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context, int? backgroundColorId = null) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IReferralViewModel>, IReferralViewModel> bindingSet)
        {
            var accountTextView = view.FindViewById<TextView>(Resource.Id.AccountTextView);
            var monthlyVolumeTextView = view.FindViewById<TextView>(Resource.Id.MonthlyVolumeTextView);
            var groupMonthlyVolumeTextView = view.FindViewById<TextView>(Resource.Id.GroupMonthlyVolumeTextView);

            // Login goes through IntToStringConverter, while the partner history account uses a
            // long converter, so Login must be an int. The volumes use DecimalToStringConverter
            // with its default format, matching the footer totals.
            bindingSet
                .BindText(accountTextView, vm => vm.Login, IntToStringConverter.Instance)
                .BindText(monthlyVolumeTextView, vm => vm.MonthlyVolumeInUsd, DecimalToStringConverter.Instance)
                .BindText(groupMonthlyVolumeTextView, vm => vm.GroupMonthlyVolumeInUsd, DecimalToStringConverter.Instance);
        }
    }
}
