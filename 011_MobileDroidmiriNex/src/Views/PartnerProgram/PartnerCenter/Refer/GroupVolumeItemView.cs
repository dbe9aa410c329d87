/*
 * Shows one row of the refer tab's group volume list. Each holder binds a title text and a volume
 * to an IReferralVolumeViewModel, turning the decimal volume into text on the way.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab;

namespace Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.Refer
{
    public class GroupVolumeItemView : BaseRecyclerViewHolder<IReferralVolumeViewModel>
    {
        /// <summary>
        /// backgroundColorId is accepted here but does not reach the base constructor.
        /// </summary>
        public GroupVolumeItemView(View itemView, IMvxAndroidBindingContext context, int? backgroundColorId = null) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseRecyclerViewHolder<IReferralVolumeViewModel>, IReferralVolumeViewModel> bindingSet)
        {
            var titleTextView = view.FindViewById<TextView>(Resource.Id.TitleTextView);
            bindingSet.BindText(titleTextView, vm => vm.Title);

            var volumeTextView = view.FindViewById<TextView>(Resource.Id.VolumeTextView);
            // DecimalToStringConverter turns the decimal Volume into the displayed text.
            bindingSet.BindText(volumeTextView, vm => vm.Volume, DecimalToStringConverter.Instance);
        }
    }
}
