/*
 * A plain parameter button for the drawing parameters sheet, adding one binding to the shared
 * base: the icon's Selected state follows the view model's IsSelected.
 */
using Android.Content;
using Android.Util;
using Core.Binding.BindingContext;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;
using Mobile.Droid.miriNex.Extensions;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Drawings
{
    public sealed class DrawingParametersSheetParameterView : DrawingParametersSheetParameterViewBase<DrawingParametersSheetParameterView, IDrawingParametersSheetParameterViewModel>
    {
        /// <summary>
        /// The optional attribute set lets one constructor serve both creation from code and the
        /// two-argument call Android uses when inflating from XML.
        /// </summary>
        public DrawingParametersSheetParameterView(Context context, IAttributeSet attributeSet = null) : base(context, attributeSet)
        {
        }

        protected override void CreateBindings(BindingDescriptionSet<DrawingParametersSheetParameterView, IDrawingParametersSheetParameterViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            
            bindingSet.BindOneWay(ImageView, (v, value) => v.Selected = value, vm => vm.IsSelected);
        }
    }
}
