/*
 * Binds a ColorParameterViewModel to the row's ColorSelectionControl. The parameter's name shows
 * as the control's text, the ARGB colour flows both ways, and a click runs ShowColorPickerCommand.
 */
using Android.Views;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators.Lines
{
    /// <summary>
    /// Row of an indicator's line colour: the colour swatch with the line's name; a tap opens the colour picker.
    /// </summary>
    public sealed class LineStyleViewHolder : BaseRecyclerViewHolder<ColorParameterViewModel>
    {
        public LineStyleViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseRecyclerViewHolder<ColorParameterViewModel>, ColorParameterViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Name is one-way because the control only displays it. Argb is two-way, so a colour
            // set on the control writes back to the view model, and a view-model change repaints
            // the swatch.
            bindingSet.BindProperty(ColorSelectionControl, control => control.Text, vm => vm.Name, Core.Binding.Bindings.BindingMode.OneWay)
                .BindProperty(ColorSelectionControl, control => control.Argb, vm => vm.Argb, Core.Binding.Bindings.BindingMode.TwoWay)
                .BindClick(ColorSelectionControl, vm => vm.ShowColorPickerCommand);
        }

        /// <summary>
        /// Looked up again on every access.
        /// </summary>
        private ColorSelectionControl ColorSelectionControl => FindViewById<ColorSelectionControl>(Resource.Id.ColorSelectionControl);
    }
}
