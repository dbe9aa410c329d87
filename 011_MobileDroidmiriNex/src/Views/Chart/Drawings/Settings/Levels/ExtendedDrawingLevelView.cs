/*
 * Recycler view holder that edits one drawing level. A checkbox toggles IsDisplayed, and numeric
 * controls for percentage, line width and line dash plus a colour control are bound two-way to the
 * view model. IsDisplayed also drives the rest of the row: the width, dash and colour controls are
 * shown only while it is true, and the percentage control stays visible but is disabled when it is
 * false. Minimum, maximum and step values flow one way from the view model, and some fixed limits
 * are applied whenever the row is attached to a window.
 */
using Android.Content;
using Android.Graphics;
using Android.Widget;
using Android.Util;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels;
using Mobile.ViewModels.Converters;
using Mobile.LocalizedStrings;
using static Core.Binding.Bindings.BindingMode;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings.Levels
{
    public sealed class ExtendedDrawingLevelView : BaseRecyclerViewHolder<ExtendedDrawingLevelViewModel>
    {
        public ExtendedDrawingLevelView(Android.Views.View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        private CheckBox IsDisplayedCheckBox => this.FindViewById<CheckBox>(Resource.Id.extendedDrawingLevel_isDisplayed_checkBox);
        private MaterialIncrementableNumericControl PercentageControl => this.FindViewById<MaterialIncrementableNumericControl>(Resource.Id.extendedDrawingLevel_percentage_control);
        private MaterialIncrementableNumericControl LineWidthControl => this.FindViewById<MaterialIncrementableNumericControl>(Resource.Id.extendedDrawingLevel_lineWidth_control);
        private MaterialIncrementableNumericControl LineDashControl => this.FindViewById<MaterialIncrementableNumericControl>(Resource.Id.extendedDrawingLevel_lineDash_control);
        private ColorSelectionControl ColorControl => this.FindViewById<ColorSelectionControl>(Resource.Id.extendedDrawingLevel_color_control);


        protected override void CreateBindings(Android.Views.View view, BindingDescriptionSet<BaseRecyclerViewHolder<ExtendedDrawingLevelViewModel>, ExtendedDrawingLevelViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Integer view-model values reach the decimal-based numeric controls through
            // IntToDecimalConverter, and percentages go through PercentConverter. For the nullable
            // limits, a missing minimum width or dash falls back to 0, while the maximum bindings
            // pass null as their fallback.
            bindingSet
                .BindChecked(IsDisplayedCheckBox, vm => vm.IsDisplayed, TwoWay)

                .BindProperty(PercentageControl, p => p.Value, vm => vm.Percentage, PercentConverter.Instance, null, TwoWay)
                .BindEnability(PercentageControl, vm => vm.IsDisplayed)

                .BindProperty(LineWidthControl, p => p.Value, vm => vm.LineWidth, IntToDecimalConverter.Instance, null, TwoWay)
                .BindPropertyWithFallback(LineWidthControl, p => p.MinValue, vm => vm.MinLineWidth, NullableIntToDecimalConverter.Instance, 0m, Source)
                .BindProperty(LineWidthControl, p => p.MaxValue, vm => vm.MaxLineWidth, NullableIntToDecimalConverter.Instance, null, Source)
                .BindProperty(LineWidthControl, p => p.StepSize, vm => vm.LineWidthStepSize, IntToDecimalConverter.Instance, null, Source)
                .BindVisibility(LineWidthControl, vm => vm.IsDisplayed, TrueToVisibleFalseToGoneConverter.Instance)

                .BindProperty(LineDashControl, p => p.Value, vm => vm.LineDash, IntToDecimalConverter.Instance, null, TwoWay)
                .BindPropertyWithFallback(LineDashControl, p => p.MinValue, vm => vm.MinLineDash, NullableIntToDecimalConverter.Instance, 0m, Source)
                .BindProperty(LineDashControl, p => p.MaxValue, vm => vm.MaxLineDash, NullableIntToDecimalConverter.Instance, null, Source)
                .BindProperty(LineDashControl, p => p.StepSize, vm => vm.LineDashStepSize, IntToDecimalConverter.Instance, null, Source)
                .BindVisibility(LineDashControl, vm => vm.IsDisplayed, TrueToVisibleFalseToGoneConverter.Instance)

                .BindProperty(ColorControl, control => control.Argb, vm => vm.Argb, TwoWay)

                .BindVisibility(ColorControl, vm => vm.IsDisplayed, TrueToVisibleFalseToGoneConverter.Instance);
        }

        /// <summary>
        /// These values are reapplied each time the row is attached, so they also hold for recycled
        /// rows. The percentage cannot go below 0, and width and dash accept only whole numbers,
        /// matching their integer view-model properties.
        /// </summary>
        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            PercentageControl.MinValue = 0.00m;
            LineWidthControl.MaxDigitsAfterDot = 0;
            LineDashControl.MaxDigitsAfterDot = 0;
        }

        protected override void Localize(Android.Views.View view)
        {
            base.Localize(view);
            // The hints and the colour label are static localized text, not bindings.
            LineWidthControl.Hint = MobileStrings.LineWidth;
            LineDashControl.Hint = MobileStrings.LineDash;
            ColorControl.Text = MobileStrings.Color;
        }
    }
}
