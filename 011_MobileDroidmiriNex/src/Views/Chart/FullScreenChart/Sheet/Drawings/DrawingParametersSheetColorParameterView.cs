/*
 * Shows one color choice in the drawing parameters sheet. It keeps all of the base view's shared
 * layout and bindings, then tints the icon with the view model's ARGB value and copies IsSelected
 * onto the icon's Selected state.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Drawings
{
    public sealed class DrawingParametersSheetColorParameterView : DrawingParametersSheetParameterViewBase<DrawingParametersSheetColorParameterView, IDrawingParametersSheetColorParameterViewModel>
    {
        public DrawingParametersSheetColorParameterView(Context context) : base(context, null)
        {
        }

        public DrawingParametersSheetColorParameterView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override void CreateBindings(BindingDescriptionSet<DrawingParametersSheetColorParameterView, IDrawingParametersSheetColorParameterViewModel> bindingSet)
        {
            // Base bindings are registered first, so the tint and selection bindings below are
            // added to the icon the base already binds to the tap command and image.
            base.CreateBindings(bindingSet);

            bindingSet
                .BindImageTintFromColor(ImageView, vm => vm.Argb, ArgbToColorConverter.Instance)
                .BindOneWay(ImageView, (v, value) => v.Selected = value, vm => vm.IsSelected);
        }
    }
}
