/*
 * Renders one partner deal as a row in the partner history list. Each of the five text views is
 * bound to a deal field through a converter and, where given, a format string. The binding set
 * belongs to the base holder and is filled here once per holder.
 */
using Android.Views;
using Android.Widget;
using Core.Binding;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.History;

namespace Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.History
{
    /// <summary>
    /// The optional backgroundColorId constructor argument is accepted but not passed to the base
    /// holder.
    /// </summary>
    public class PartnerHistoryRecyclerViewHolder : BaseRecyclerViewHolder<IPartnerDealViewModel>
    {
        public PartnerHistoryRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context, int? backgroundColorId = null) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view,
            BindingDescriptionSet<BaseRecyclerViewHolder<IPartnerDealViewModel>, IPartnerDealViewModel> bindingSet)
        {
            // The views are looked up on the inflated row passed in, so these ids must exist in
            // the row layout the recycler view inflates.
            var executionTimeTextView = view.FindViewById<TextView>(Resource.Id.ExecutionTimeTextView);
            var accountTextView = view.FindViewById<TextView>(Resource.Id.AccountTextView);
            var volumeTextView = view.FindViewById<TextView>(Resource.Id.VolumeTextView);
            var rewardTextView = view.FindViewById<TextView>(Resource.Id.RewardTextView);
            var symbolTextView = view.FindViewById<TextView>(Resource.Id.SymbolTextView);

            // The trailing strings are .NET composite format strings passed to the converters.
            // "dd/MM/yyyy HH:mm:ss" gives day/month/year with two-digit fields and a 24-hour
            // clock. "n2" gives grouped digits with two decimals, so 1234.5 becomes "1,234.50"
            // under an en-US culture. Account goes through a long converter with no format, and
            // SymbolName is bound as plain text.
            bindingSet
                .BindText(executionTimeTextView, vm => vm.ExecutionTime, StringFormatConverter.Instance, "{0:dd/MM/yyyy HH:mm:ss}")
                .BindText(accountTextView, vm => vm.Account, LongToStringConverter.Instance)
                .BindText(volumeTextView, vm => vm.Volume, DecimalToStringConverter.Instance, "{0:n2}")
                .BindText(rewardTextView, vm => vm.Reward, DecimalToStringConverter.Instance, "{0:n2}")
                .BindText(symbolTextView, vm => vm.SymbolName);
        }
    }
}
