/*
 * Adds a checked state to the shared parameter item. Everything else comes from the base parameter
 * view, and this class only mirrors ParameterChecked onto the base class's ImageView as its
 * selected state.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;

#nullable enable
namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Drawings;

public sealed class DrawingParametersSheetToggleParameterView : DrawingParametersSheetParameterViewBase<DrawingParametersSheetToggleParameterView, IDrawingParametersSheetToggleParameterViewModel>
{
	public DrawingParametersSheetToggleParameterView(Context context, IAttributeSet? attributeSet = null)
		: base(context, attributeSet)
	{
	}

	protected override void CreateBindings(Core.Binding.BindingContext.BindingDescriptionSet<DrawingParametersSheetToggleParameterView, IDrawingParametersSheetToggleParameterViewModel> bindingSet)
	{
		// Runs the base bindings first, then adds the checked-state binding.
		base.CreateBindings(bindingSet);

		bindingSet.BindOneWay(ImageView, static (v, value) =>
		{
			// A checked parameter marks the image selected, so a state-list drawable can show the
			// on state.
			v.Selected = value;
		}, vm => vm.ParameterChecked);
	}
}
