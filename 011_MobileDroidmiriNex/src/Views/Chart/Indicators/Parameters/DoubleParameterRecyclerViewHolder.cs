/*
 * Shows one double-valued indicator parameter in a MaterialIncrementableNumericControl. Its hint,
 * value, bounds and step are bound to a NumberParameterViewModel<double>, and each recycle is
 * logged.
 */
using Android.Views;
using Core.Binding.BindingContext;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators.Parameters
{
    public class DoubleParameterRecyclerViewHolder : BaseRecyclerViewHolder<NumberParameterViewModel<double>>
    {
        public DoubleParameterRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) 
            : base(itemView, context)
        {
        }

        /// <summary>
        /// The base bindings run first, then the control's bindings are chained. The value binding
        /// carries validation and no converter. The bounds use a nullable double-to-decimal
        /// converter, so a bound may be absent. The step uses the non-nullable converter, so a step
        /// must always be present.
        /// </summary>
        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<NumberParameterViewModel<double>>, NumberParameterViewModel<double>> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindOneWay(MaterialIncrementableNumericControl, (v, value) => v.Hint = value, vm => vm.Name)
                .BindWithValidation(MaterialIncrementableNumericControl, vm => vm.Value)
                .BindProperty(MaterialIncrementableNumericControl, v => v.MinValue, vm => vm.MinValue, NullableDoubleToDecimalConverter.Instance)
                .BindProperty(MaterialIncrementableNumericControl, v => v.MaxValue, vm => vm.MaxValue, NullableDoubleToDecimalConverter.Instance)
                .BindProperty(MaterialIncrementableNumericControl, v => v.StepSize, vm => vm.StepSize, DoubleToDecimalConverter.Instance);
        }

        /// <summary>
        /// Writes a log entry before handing the holder back to the base recycling logic.
        /// </summary>
        public override void OnViewRecycled()
        {
            _logger.Info("OnViewRecycled");

            base.OnViewRecycled();
        }

        /// <summary>
        /// The expression-bodied property calls FindViewById on every access rather than caching
        /// the control.
        /// </summary>
        private MaterialIncrementableNumericControl MaterialIncrementableNumericControl => FindViewById<MaterialIncrementableNumericControl>(2131232277);

        /// <summary>
        /// Static, so one logger is shared by every instance of this holder.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DoubleParameterRecyclerViewHolder));
    }
}
