/*
 * Binds one color setting of a drawing to a color selection control inside a list row. The
 * setting's name becomes the control's text, its ARGB color is kept in sync both ways, and tapping
 * the control runs ShowColorPickerCommand.
 */
using Android.Views;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
    public sealed class DrawingColorParameterItemView : BaseRecyclerViewHolder<DrawingColorParameterViewModel>
    {
        public DrawingColorParameterItemView(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseRecyclerViewHolder<DrawingColorParameterViewModel>, DrawingColorParameterViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Name is bound one-way because the row only displays it. Argb is two-way, so a color
            // set on the control is written back to the view model.
            bindingSet.BindProperty(ColorSelectionControl, control => control.Text, vm => vm.Name, Core.Binding.Bindings.BindingMode.OneWay)
                .BindProperty(ColorSelectionControl, control => control.Argb, vm => vm.Argb, Core.Binding.Bindings.BindingMode.TwoWay)
                .BindClick(ColorSelectionControl, vm => vm.ShowColorPickerCommand);
        }

        public bool DoNotMoveRegion => false;

        private ColorSelectionControl ColorSelectionControl => FindViewById<ColorSelectionControl>(Resource.Id.ColorSelectionControl);
    }
}
