/*
 * Recycler item holder that edits an integer drawing parameter through a numeric control that
 * works in decimals. Value, limits and step come from the generic int view model through
 * converters, and the view model's Name becomes the hint. Once the row is attached, the control
 * allows zero digits after the dot.
 */
using Android.Runtime;
using Android.Views;
using Core.Binding.BindingContext;
using Google.Android.Material.TextField;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
    public class DrawingSettingIntegerItemView : BaseRecyclerViewHolder<DrawingNumberParameterViewModel<int>>
    {
        public DrawingSettingIntegerItemView(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        private MaterialIncrementableNumericControl IncrementableNumericControl => FindViewById<MaterialIncrementableNumericControl>(Resource.Id.material_incrementable_numeric_control);

        [Register("DoNotMoveRegion")]
        public bool DoNotMoveRegion => true;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<DrawingNumberParameterViewModel<int>>, DrawingNumberParameterViewModel<int>> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Only Value is two-way, through IntToDecimalConverter; limits and step use the
            // default mode and are fed from the view model to the control.
            bindingSet
                .BindProperty(IncrementableNumericControl, v => v.Value, vm => vm.Value, IntToDecimalConverter.Instance, null, Core.Binding.Bindings.BindingMode.TwoWay)
                .BindPropertyWithFallback(IncrementableNumericControl, v => v.MinValue, vm => vm.MinValue, NullableIntToDecimalConverter.Instance, 0m, Core.Binding.Bindings.BindingMode.Default)
                .BindProperty(IncrementableNumericControl, v => v.MaxValue, vm => vm.MaxValue, NullableIntToDecimalConverter.Instance, null, Core.Binding.Bindings.BindingMode.Default)
                .BindProperty(IncrementableNumericControl, v => v.StepSize, vm => vm.StepSize, IntToDecimalConverter.Instance, null, Core.Binding.Bindings.BindingMode.Default)
                .BindOneWay(IncrementableNumericControl, (v, value) => v.Hint = value, vm => vm.Name);
        }

        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            // Set on every attach, after the base call, so the control keeps to whole numbers to
            // match the int view model.
            IncrementableNumericControl.MaxDigitsAfterDot = 0;
        }
    }
}
