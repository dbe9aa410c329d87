/*
 * Binds a drawing's price parameter to an incrementable numeric field. The view model supplies the
 * allowed decimal places, the step size, editability and the parameter's name as the hint, and the
 * value itself is bound with validation.
 */
using Android.Runtime;
using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
    public class DrawingPriceParameterItemView : BaseRecyclerViewHolder<PriceParameterViewModel>
    {
        public DrawingPriceParameterItemView(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

		private MaterialIncrementableNumericControl MaterialIncrementableNumericControl => FindViewById<MaterialIncrementableNumericControl>(Resource.Id.parameter_value);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<PriceParameterViewModel>, PriceParameterViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Decimal places, enabled state and hint flow only from the view model to the control;
            // only Value goes through BindWithValidation, which also receives StepSize.
            bindingSet.BindOneWay(MaterialIncrementableNumericControl, (v, value) => v.MaxDigitsAfterDot = value, vm => vm.MaxDigitsAfterDot)
	            .BindWithValidation(MaterialIncrementableNumericControl, vm => vm.Value, null, vm => vm.StepSize)
	            .BindOneWay(MaterialIncrementableNumericControl, (v, isEditable) => v.Enabled = isEditable, vm => vm.Editable)
	            .BindOneWay(MaterialIncrementableNumericControl, (v, value) => v.Hint = value,  vm => vm.Name);
        }
    }
}
