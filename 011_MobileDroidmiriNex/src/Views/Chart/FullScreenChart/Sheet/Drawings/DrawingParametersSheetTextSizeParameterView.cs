/*
 * Shows a numeric font-size choice in the drawing parameters sheet as underlined text. Taps go to
 * TapCommand, and TextSize goes through SetText rather than a plain text binding so the number
 * carries an underline span. IsGroupStarter shows the leading divider. IsSelected sets both the
 * underline background and the text's selected state.
 */
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;
using Java.Lang;

#nullable enable
namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Drawings;

public sealed class DrawingParametersSheetTextSizeParameterView : BindableView<DrawingParametersSheetTextSizeParameterView, IDrawingParametersSheetTextSizeParameterViewModel>
{
	private TextView TextView => FindViewById<TextView>(Resource.Id.Text)!;
	private View StartDividerView => FindViewById<View>(Resource.Id.StartDivider)!;
	private View Underline => FindViewById<View>(Resource.Id.Underline)!;

	public DrawingParametersSheetTextSizeParameterView(Context context, IAttributeSet? attributeSet = null)
		: base(context, attributeSet)
	{
	}

	protected override int LayoutId => Resource.Layout.fullscreenchart_drawing_parameters_sheet_text_size_parameter;

	protected override void CreateBindings(Core.Binding.BindingContext.BindingDescriptionSet<DrawingParametersSheetTextSizeParameterView, IDrawingParametersSheetTextSizeParameterViewModel> bindingSet)
	{
		base.CreateBindings(bindingSet);

		bindingSet.BindClick(this, vm => vm.TapCommand)
			.BindOneWay(TextView, SetText, vm => vm.TextSize)
			.BindVisibility(StartDividerView, vm => vm.IsGroupStarter, null)
			.BindOneWay(Underline, static (v, value) =>
			{
				// A selected item gets a transparent underline; an unselected one gets
				// colorPrimary80 from the theme.
				v.SetBackgroundColor(value ? Color.Transparent : v.GetMaterialColor(Resource.Attribute.colorPrimary80));
			}, vm => vm.IsSelected);

		bindingSet.BindOneWay(TextView, static (v, value) =>
		{
			// Mirrors IsSelected onto the TextView's selected state for state-aware styling.
			v.Selected = value;
		}, vm => vm.IsSelected);
	}

	/// <summary>
	/// Turns the size into underlined text. For example, 14 becomes "14" with an underline over
	/// indices 0 to 2.
	/// </summary>
	private static void SetText(TextView textView, int fontSize)
	{
		var text = fontSize.ToString();
		var spannableString = new SpannableString(text);
		// ExclusiveExclusive keeps characters inserted at either edge from inheriting the
		// underline.
		spannableString.SetSpan(new UnderlineSpan(), 0, text.Length, SpanTypes.ExclusiveExclusive);
		// BufferType.Spannable stores the text as spannable so the span stays attached.
		textView.SetText(spannableString, TextView.BufferType.Spannable);
	}
}
