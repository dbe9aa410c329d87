/*
 * Recycler item holder for an opacity setting shown as a SeekBar; a single progress binding
 * receives both the current value and the maximum from the view model.
 */
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
    public sealed class DrawingSettingSliderOpacityItemView : BaseRecyclerViewHolder<SliderOpacityDrawingParameterViewModel>
    {
        public DrawingSettingSliderOpacityItemView(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        [Register("DoNotMoveRegion")]
        public int DoNotMoveRegion => 0;

        private SeekBar Slider => FindViewById<SeekBar>(Resource.Id.seekBar);

        protected override void CreateBindings(
            View view,
            BindingDescriptionSet<BaseRecyclerViewHolder<SliderOpacityDrawingParameterViewModel>, SliderOpacityDrawingParameterViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Value and MaxValue travel together in one call, so the bar's scale comes from the
            // view model and not from the layout.
            bindingSet.BindProgressBarValue(Slider, vm => vm.Value, vm => vm.MaxValue);
        }
    }
}
