/*
 * Recycler item holder for one level row in drawing settings, joining a check box and an
 * incrementable numeric control to a level view model in both directions. Toggling the box writes
 * IsDisplayed back, and edits to the number pass through PercentConverter to Percentage. The
 * control's lower limit is not bound; it is fixed when the row attaches.
 */
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
    public sealed class DrawingParameterLevelItemView : BaseRecyclerViewHolder<LevelDrawingParameterViewModel>
    {
        public DrawingParameterLevelItemView(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        private CheckBox CheckBox => FindViewById<CheckBox>(Resource.Id.levelCheckBox);

        private MaterialIncrementableNumericControl NumericControl => FindViewById<MaterialIncrementableNumericControl>(Resource.Id.percentageNumericControl);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<LevelDrawingParameterViewModel>, LevelDrawingParameterViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindChecked(CheckBox, vm => vm.IsDisplayed, BindingMode.TwoWay)
                .BindProperty(NumericControl, v => v.Value, vm => vm.Percentage, PercentConverter.Instance, null, BindingMode.TwoWay);
        }

        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            // Runs on each attach, after the base call, so a reused row gets the zero floor again;
            // no upper limit is set here.
            NumericControl.MinValue = 0;
        }
    }
}
