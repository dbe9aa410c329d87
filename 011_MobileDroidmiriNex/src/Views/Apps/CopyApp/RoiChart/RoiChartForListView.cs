/*
 * Two bindable chart views inflate different layouts but wire them the same way. Each feeds the
 * view model's ROI list and live flag into the canvas view inside its layout, and hands the
 * extremum sub-view its own view model as data context. Differences between list-item and
 * full-screen charts therefore live only in the layout resources.
 */
using Android.Content;
using Android.Util;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Converters;
using Android.Runtime;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart
{
	[Register("mirinex.RoiChartForListView")]
	public class RoiChartForListView : BindableConstraintView<RoiChartForListView, IRoiChartViewModel>
	{
		public RoiChartForListView(Context context, IAttributeSet attributeSet)
			: base(context, attributeSet)
		{
		}

		protected override int LayoutId => Resource.Layout.item_roi_chart;

		protected override void CreateBindings(BindingDescriptionSet<RoiChartForListView, IRoiChartViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			// Each Rois update makes the canvas recompute its range and scaling and then redraw.
			bindingSet.BindProperty(CanvasView, v => v.Rois, vm => vm.Rois);
			bindingSet.BindProperty(CanvasView, v => v.IsLive, vm => vm.IsLive);
			bindingSet.BindDataContext(ExtremumView, vm => vm.ExtremumViewModel);
		}

		/// <summary>
		/// The lookup runs again on every access. The layout must contain a view of this type with
		/// this id.
		/// </summary>
		private RoiExtremumView ExtremumView => FindViewById<RoiExtremumView>(Resource.Id.extremumView);

		private RoiChartCanvasView CanvasView => FindViewById<RoiChartCanvasView>(Resource.Id.canvasView);
	}

	[Register("mirinex.RoiChartView")]
	public class RoiChartView : BindableConstraintView<RoiChartView, IRoiChartViewModel>
	{
		public RoiChartView(Context context, IAttributeSet attributeSet)
			: base(context, attributeSet)
		{
		}

		protected override int LayoutId => Resource.Layout.fragment_roi_chart;

		private RoiChartCanvasView CanvasView => FindViewById<RoiChartCanvasView>(Resource.Id.canvasView);

		private RoiExtremumView ExtremumView => FindViewById<RoiExtremumView>(Resource.Id.extremumView);

		protected override void CreateBindings(BindingDescriptionSet<RoiChartView, IRoiChartViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			// The extremum view binds its own text and colour from this data context, as a
			// separate view model.
			bindingSet.BindProperty(CanvasView, v => v.Rois, vm => vm.Rois);
			bindingSet.BindProperty(CanvasView, v => v.IsLive, vm => vm.IsLive);
			bindingSet.BindDataContext(ExtremumView, vm => vm.ExtremumViewModel);
		}
	}
}
