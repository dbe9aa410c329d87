/*
 * Recycler item holder for a pips parameter, binding a numeric control to PipsParameterViewModel
 * without converters. The decimal precision, limits and hint come one way from the view model, and
 * the edited value is written back.
 */
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Google.Android.Material.TextField;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
    public class DrawingSettingPipsItemView : BaseRecyclerViewHolder<PipsParameterViewModel>
    {
        public DrawingSettingPipsItemView(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        private MaterialIncrementableNumericControl MaterialIncrementableNumericControl => FindViewById<MaterialIncrementableNumericControl>(Resource.Id.material_incrementable_numeric_control);

        [Register("DoNotMoveRegion")]
        public bool DoNotMoveRegion => true;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<PipsParameterViewModel>, PipsParameterViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Precision is bound here, not fixed at attach time as in the integer row, so each
            // pips view model can set its own number of digits after the dot.
            bindingSet.BindOneWay(MaterialIncrementableNumericControl, (v, value) => v.MaxDigitsAfterDot = value, vm => vm.MaxDigitsAfterDot)
                .BindProperty(MaterialIncrementableNumericControl, v => v.Value, vm => vm.Value, BindingMode.TwoWay)
                .BindProperty(MaterialIncrementableNumericControl, v => v.MinValue, vm => vm.MinValue, BindingMode.OneWay)
                .BindProperty(MaterialIncrementableNumericControl, v => v.MaxValue, vm => vm.MaxValue, BindingMode.OneWay)
                .BindOneWay(MaterialIncrementableNumericControl, (v, value) => v.Hint = value, vm => vm.Name);
        }
    }
}
