/*
 * Builds the tappable text item used in the drawing parameters sheet and wires it to its view
 * model. Taps go to TapCommand and the title shows Title. A leading divider appears only for the
 * first item of a group. IsSelected drives both the underline colour and the title's selected
 * state.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;

#nullable enable
namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Drawings;

public sealed class DrawingParametersSheetTextParameterView : BindableView<DrawingParametersSheetTextParameterView, IDrawingParametersSheetTextParameterViewModel>
{
	/// <summary>
	/// Each access calls FindViewById again, and the ! assumes the inflated layout always contains
	/// these ids.
	/// </summary>
	private TextView TitleView => FindViewById<TextView>(Resource.Id.Title)!;
	private View StartDividerView => FindViewById<View>(Resource.Id.StartDivider)!;
	private View Underline => FindViewById<View>(Resource.Id.Underline)!;

	public DrawingParametersSheetTextParameterView(Context context, IAttributeSet? attributeSet = null)
		: base(context, attributeSet)
	{
	}

	protected override int LayoutId => Resource.Layout.fullscreenchart_drawing_parameters_sheet_text_parameter;

	protected override void CreateBindings(Core.Binding.BindingContext.BindingDescriptionSet<DrawingParametersSheetTextParameterView, IDrawingParametersSheetTextParameterViewModel> bindingSet)
	{
		// The base bindings are created before this view's own bindings are added.
		base.CreateBindings(bindingSet);

		bindingSet.BindClick(this, vm => vm.TapCommand)
			.BindText(TitleView, vm => vm.Title)
			.BindVisibility(StartDividerView, vm => vm.IsGroupStarter, null)
			.BindOneWay(Underline, static (v, value) =>
			{
				// When selected, the underline is cleared to transparent. Otherwise it takes the
				// theme's colorPrimary80 attribute.
				v.SetBackgroundColor(value ? Color.Transparent : v.GetMaterialColor(Resource.Attribute.colorPrimary80));
			}, vm => vm.IsSelected);

		bindingSet.BindOneWay(TitleView, static (v, value) =>
		{
			// Setting Selected lets state-list drawables or colours on the title react to
			// IsSelected.
			v.Selected = value;
		}, vm => vm.IsSelected);
	}
}
