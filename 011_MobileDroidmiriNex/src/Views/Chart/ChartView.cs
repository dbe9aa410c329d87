/*
 * Hosts the chart layout and binds it to a chart view model. The panels view gets the main panel
 * and the indicator panels, and an invalid-data warning is shown with the configured background
 * and a localized message. The panels are first assigned in Prebind, and one-way bindings that
 * nullify on dispose then keep them current. A size controller is built from the view model's size
 * provider only once that view model is initialized, and it is disposed on data context changes
 * and on detach. SizeChanged is raised after each Android size change.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using AndroidX.Core.Content;
using Core.Binding.BindingContext;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Indicators.Panels;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Panels.Indicators;
using Android.Views;

namespace Mobile.Droid.miriNex.Views.Chart
{
	[Register("ctrader.ChartView")]
	public class ChartView : ChartViewWithInnerControllers<ChartView, IChartViewModel>, IViewWithSize
	{
		private SizeController _sizeController;

		public ChartView(Context context) : base(context)
		{
		}

		public ChartView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		protected override int LayoutId { get; } = Resource.Layout.chart;

		private ChartPanelsView ChartPanelsView => FindViewById<ChartPanelsView>(Resource.Id.chart_chart_panel_scrollable_layout);
		private TextView InvalidDataTextView => FindViewById<TextView>(Resource.Id.chart_invalid_chart_warning_tv);
		private LinearLayout InvalidDataWarning => FindViewById<LinearLayout>(Resource.Id.chart_invalid_chart_warning_linear_layout);

		public override BindMode Prebind(IChartViewModel viewModel)
		{
			base.Prebind(viewModel);
			// Assigns the panels before any binding runs, so the panels view has them without
			// waiting for the bindings.
			ChartPanelsView.MainPanelViewModel = viewModel.PanelsCollectionViewModel.MainPanelViewModel;
			ChartPanelsView.Indicators = viewModel.PanelsCollectionViewModel.IndicatorPanels;
			return BindMode.Instant;
		}

		protected override void CreateBindings(BindingDescriptionSet<ChartView, IChartViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			bindingSet.BindOneWayNullifyOnDispose(ChartPanelsView, (v, value) => v.MainPanelViewModel = value, vm => vm.PanelsCollectionViewModel.MainPanelViewModel);
			bindingSet.BindOneWayNullifyOnDispose(ChartPanelsView, (v, value) => v.Indicators = value, vm => vm.PanelsCollectionViewModel.IndicatorPanels);
			bindingSet.BindVisibility(InvalidDataWarning, vm => vm.HasInvalidDataError);
			bindingSet.BindBackgroundToArgb(InvalidDataWarning, vm => vm.ColorsViewModel.Configuration.Background);
		}

		protected override void OnLayoutDetachedFromWindow()
		{
			base.OnLayoutDetachedFromWindow();
			// The base override has already disposed and nulled _sizeController, so this second
			// call does nothing.
			DisposeControllersIfNeeded();
		}

		protected override void CreateControllersIfPossible(IChartViewModel newViewModel)
		{
			// A missing or uninitialized view model leaves _sizeController null, and a later data
			// context change gets another chance to create it.
			if (newViewModel == null || !newViewModel.Initialized)
				return;

			_sizeController = new SizeController(this, newViewModel.SizeProvider);
		}

		public event Action SizeChanged;

		protected override void OnSizeChanged(int width, int height, int oldWidth, int oldHeight)
		{
			base.OnSizeChanged(width, height, oldWidth, oldHeight);
			SizeChanged.Raise();
		}

		protected override void DisposeControllersIfNeeded()
		{
			_sizeController?.Dispose();
			_sizeController = null;
		}

		protected override void Localize()
		{
			base.Localize();
			InvalidDataTextView.Text = LocalizedStrings.MobileStrings.ChartViewModel_InvalidChartDataMessage;
		}
	}
}
