/*
 * Shows a drawing's coordinate parameters as a horizontal strip, with a list of the chosen
 * parameter's contained parameters beneath it. Once the layout is ready, the strip gets a factory
 * that picks an item view from the view model's type. The bindings then feed Parameters into the
 * strip and SelectedParameter's ContainedParameters into the recycler. They also show that
 * recycler only while a parameter is selected.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Drawings.Settings;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails;

#nullable enable
namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Drawings;

/// <summary>
/// The Register attribute gives the class a fixed Java name that layouts and the Android runtime
/// can refer to.
/// </summary>
[Register("ctrader.FullScreenChartDrawingCoordinatesSheetView")]
public sealed class FullScreenChartDrawingCoordinatesSheetView : BindableConstraintView<FullScreenChartDrawingCoordinatesSheetView, IDrawingCoordinatesSheetViewModel>
{
	private HorizontalItemsControl HorizontalItemsControl => FindViewById<HorizontalItemsControl>(Resource.Id.ParametersHorizontalItemsControl)!;
	private Controls.RecyclerView.DecoratedRecyclerView SelectedParameterDecoratedRecyclerView => FindViewById<Controls.RecyclerView.DecoratedRecyclerView>(Resource.Id.SelectedParameterDecoratedRecyclerView)!;
	private View Separator => FindViewById<View>(Resource.Id.Separator)!;

	public FullScreenChartDrawingCoordinatesSheetView(Context context, IAttributeSet? attributeSet = null)
		: base(context, attributeSet)
	{
	}

	public override InflatePriority InflatePriority => InflatePriority.Default;

	protected override int LayoutId => Resource.Layout.fullscreenchart_drawing_coordinates_sheet;

	protected override void OnLayoutReady()
	{
		base.OnLayoutReady();

		// The factory is attached in OnLayoutReady because the strip control exists only after the
		// layout is inflated.
		HorizontalItemsControl.SetViewFactory(ViewFactory);
	}

	/// <summary>
	/// Cases are tried in order, so a view model matching several interfaces gets the first
	/// matching view. Colour comes first, then text size, then the general parameter view. Any
	/// other object throws InvalidOperationException.
	/// </summary>
	private static View ViewFactory(object viewModel, Context context)
	{
		return viewModel switch
		{
			IDrawingParametersSheetColorParameterViewModel viewModelWithContainedParameters => new DrawingParametersSheetColorParameterView(context)
			{
				DataContext = viewModelWithContainedParameters
			},
			IDrawingParametersSheetTextSizeParameterViewModel viewModelWithSelector => new DrawingParametersSheetTextSizeParameterView(context)
			{
				DataContext = viewModelWithSelector
			},
			IDrawingParametersSheetParameterViewModel otherViewModel => new DrawingParametersSheetParameterView(context)
			{
				DataContext = otherViewModel
			},
			_ => throw new InvalidOperationException()
		};
	}

	protected override void CreateBindings(Core.Binding.BindingContext.BindingDescriptionSet<FullScreenChartDrawingCoordinatesSheetView, IDrawingCoordinatesSheetViewModel> bindingSet)
	{
		base.CreateBindings(bindingSet);

		// The template selector is set before the items-source binding so created rows use the
		// drawing item templates.
		SelectedParameterDecoratedRecyclerView.SetItemTemplateSelector(new DrawingItemTemplateSelector());

		// The ! only silences the nullability warning. The visibility binding hides the recycler
		// whenever SelectedParameter is null.
		bindingSet.BindProperty(HorizontalItemsControl, v => v.ItemsSource, vm => vm.Parameters)
			.BindItemsSource(SelectedParameterDecoratedRecyclerView, vm => vm.SelectedParameter!.ContainedParameters)
			.BindVisibility(SelectedParameterDecoratedRecyclerView, vm => vm.SelectedParameter, static parameter => parameter is not null);
	}
}
