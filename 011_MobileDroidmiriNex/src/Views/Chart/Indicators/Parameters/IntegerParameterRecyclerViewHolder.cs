/*
 * Shows one integer indicator parameter in the same numeric control used for doubles. The control
 * takes decimal values, so the bound value, bounds and step of a NumberParameterViewModel<int>
 * pass through int-to-decimal converters. Each recycle is logged.
 */
using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators.Parameters
{
    public class IntegerParameterRecyclerViewHolder : BaseRecyclerViewHolder<NumberParameterViewModel<int>>
    {
        public IntegerParameterRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) 
            : base(itemView, context)
        {
        }

        /// <summary>
        /// After the base bindings, the digit limit is set on the control before any binding in
        /// this method is declared. It is reapplied each time bindings are created for this holder.
        /// </summary>
        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<NumberParameterViewModel<int>>, NumberParameterViewModel<int>> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // A whole number is shown with no digits after the dot (the control's filter allows two by default).
            MaterialIncrementableNumericControl.MaxDigitsAfterDot = 0;

            // The value binding keeps validation, and unlike the double holder it supplies
            // IntToDecimalConverter. The two null arguments leave the optional slots before the
            // converter empty. The bounds go through the nullable converter, so a missing bound
            // stays missing. The step must always be present.
            bindingSet.BindOneWay(MaterialIncrementableNumericControl, (v, value) => v.Hint = value, vm => vm.Name)
                .BindWithValidation(MaterialIncrementableNumericControl, vm => vm.Value, null, null, IntToDecimalConverter.Instance)
                .BindProperty(MaterialIncrementableNumericControl, v => v.MinValue, vm => vm.MinValue, NullableIntToDecimalConverter.Instance)
                .BindProperty(MaterialIncrementableNumericControl, v => v.MaxValue, vm => vm.MaxValue, NullableIntToDecimalConverter.Instance)
                .BindProperty(MaterialIncrementableNumericControl, v => v.StepSize, vm => vm.StepSize, IntToDecimalConverter.Instance);
        }

        public override void OnViewRecycled()
        {
            _logger.Info("OnViewRecycled");

            base.OnViewRecycled();
        }

        /// <summary>
        /// Returns false for every instance of this holder.
        /// </summary>
        public bool DoNotMoveRegion => false;

        /// <summary>
        /// Like the double holder, it looks up the control on each access through a fixed numeric
        /// resource id.
        /// </summary>
        private MaterialIncrementableNumericControl MaterialIncrementableNumericControl => FindViewById<MaterialIncrementableNumericControl>(2131232627);

        /// <summary>
        /// Static, so one logger is shared by every instance of this holder.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(IntegerParameterRecyclerViewHolder));
    }
}
