/*
 * Hosts the main chart panel's layered child views: trend bars, tick volume, horizontal and
 * vertical grid lines, period separators, indicator lines, Ichimoku clouds, titles, drawings and a
 * progress area, all inflated from one layout. It wires each child to the panel view model through
 * one-way bindings. Children are looked up by id on first use and most are cached in fields.
 * Prebind pushes trend bar settings directly before CreateBindings adds the bindings that keep
 * them current. A size controller lives between the controller create and dispose hooks, and size
 * changes resize the edge effect and raise SizeChanged.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Core.Binding.BindingContext;
using Core.Framework.Extension.Performance;
using Common.Domain.Application.Themes;
using Common.Domain.Chart;
using Common.Domain.ChartFrames;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Drawings;
using Mobile.Droid.miriNex.Views.Chart.Grid;
using Mobile.Droid.miriNex.Views.Chart.Indicators.Panels;
using Mobile.Droid.miriNex.Views.Chart.Title;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Chart.Panels.Indicators;
using Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku;
using Mobile.ViewModels.Chart.Panels.Title;

namespace Mobile.Droid.miriNex.Views.Chart
{
	[Android.Runtime.Register("mirinex.MainPanelGridArea")]
	public class MainPanelGridArea : ChartViewWithInnerControllers<MainPanelGridArea, IMainPanelViewModel>, IGridArea, IViewWithSize, IView
	{
		/// <summary>
		/// Cached child views, null until their property at the end of the class first finds them
		/// with FindViewById.
		/// </summary>
		private IndicatorLinesView _indicatorLinesView;
		private TrendBarsView _trendBarsView;
		private TickVolumeView _tickVolumeView;
		private View _progressBarArea;
		private VerticalGridLines _verticalGridLines;
		private HorizontalGridLines _horizontalGridLines;
		private PeriodSeparators _periodSeparators;
		/// <summary>
		/// Owned by this view: created only when a view model is available and disposed and cleared
		/// when the controllers are torn down.
		/// </summary>
		private SizeController _sizeController;
		private PanelTitleListView _panelTitleListView;
		private CloudsOfIchimokusCollectionPanelView _cloudsOfIchimokusCollectionPanelView;

		public MainPanelGridArea(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			// Width and Height are usually still zero before the first layout pass, so this size
			// is provisional until OnSizeChanged sets the real one.
			EdgeEffect = new ChartEdgeEffect(context);
			EdgeEffect.SetSize(Width, Height);
		}

		protected override int LayoutId => Resource.Layout.MainPanelGridArea;

		public ChartEdgeEffect EdgeEffect { get; }

		public event Action SizeChanged;

		/// <summary>
		/// The edge effect is resized before SizeChanged subscribers run, so they never see it at
		/// the old size.
		/// </summary>
		protected override void OnSizeChanged(int width, int height, int oldWidth, int oldHeight)
		{
			base.OnSizeChanged(width, height, oldWidth, oldHeight);

			EdgeEffect.SetSize(width, height);

			SizeChanged?.Invoke();
		}

		/// <summary>
		/// The edge effect is drawn after the base content, so it is painted on top of the panel.
		/// The trace measurement covers both draw calls.
		/// </summary>
		protected override void OnDraw(Canvas canvas)
		{
			using (SystemTrace.Measure())
			{
				base.OnDraw(canvas);

				EdgeEffect.Draw(canvas);
			}
		}

		/// <summary>
		/// Explicit interface members exposing the view's own Width, Height and Context without
		/// adding new public members.
		/// </summary>
		int IViewWithSize.Width => Width;
		int IViewWithSize.Height => Height;

		Context IGridArea.Context => Context;

		/// <summary>
		/// Subscriptions made through IGridArea are forwarded to the view's own Touch event, so
		/// they receive its real touch events.
		/// </summary>
		event EventHandler<TouchEventArgs> IGridArea.Touch
		{
			add => base.Touch += value;
			remove => base.Touch -= value;
		}

		/// <summary>
		/// A null view model creates nothing and leaves any existing controller in place.
		/// </summary>
		protected override void CreateControllersIfPossible(IMainPanelViewModel mainPanelViewModel)
		{
			if (mainPanelViewModel != null)
			{
				_sizeController = new SizeController(this, mainPanelViewModel.SizeProvider);
			}
		}

		/// <summary>
		/// The null-conditional call makes this a no-op when no controller was created. Clearing
		/// the field stops a later call from disposing the same instance again.
		/// </summary>
		protected override void DisposeControllersIfNeeded()
		{
			_sizeController?.Dispose();
			_sizeController = null;
		}

		/// <summary>
		/// Sets the trend bars' view model, zoom, plot type and frame period directly from the
		/// incoming view model. The base result is discarded and NonOneTime is always returned.
		/// </summary>
		public override BindMode Prebind(IMainPanelViewModel viewModel)
		{
			base.Prebind(viewModel);

			TrendBarsView.PanelViewModel = viewModel;
			TrendBarsView.ZoomParameters = viewModel.ChartContextViewModel.ZoomParameters;
			TrendBarsView.PlotType = viewModel.PlotTypeViewModel.PlotType;
			TrendBarsView.ChartFramePeriod = viewModel.ChartContextViewModel.ChartFramePeriod;

			return BindMode.NonOneTime;
		}

		/// <summary>
		/// The base bindings go first, then the progress area's visibility follows IsLoading. The
		/// three collection views get their ItemsSource through the NullifyOnDispose variant.
		/// </summary>
		protected override void CreateBindings(BindingDescriptionSet<MainPanelGridArea, IMainPanelViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			bindingSet.BindVisibility(ProgressBarArea, vm => vm.LoadingStatusViewModel.IsLoading);

			BindTickVolumeView(bindingSet);
			BindHorizontalGridLines(bindingSet);
			BindVerticalGridLines(bindingSet);
			BindPeriodSeparators(bindingSet);
			BindTrendBarsView(bindingSet);

			bindingSet
				.BindOneWayNullifyOnDispose(IndicatorLinesView,
					(v, value) => v.ItemsSource = value,
					vm => vm.IndicatorLineCollectionViewModel.IndicatorLines)
				.BindOneWayNullifyOnDispose(CloudsOfIchimokusCollectionView,
					(v, value) => v.ItemsSource = value,
					vm => vm.CloudsOfIchimokusViewModel.Collection)
				.BindOneWayNullifyOnDispose(PanelTitleListView,
					(v, value) => v.ItemsSource = value,
					vm => vm.TitleCollectionViewModel.Titles);

			BindDrawingsView(bindingSet);
		}

		/// <summary>
		/// Period separators receive the whole view model and the frame period. Their visibility
		/// comes from their own flag, and the configured stroke colour is converted with
		/// ToAndroidColor.
		/// </summary>
		private void BindPeriodSeparators(BindingDescriptionSet<MainPanelGridArea, IMainPanelViewModel> bindingSet)
		{
			bindingSet.BindOneWayNullifyOnDispose(PeriodSeparators,
				(v, value) => v.PanelViewModel = value, vm => vm);

			bindingSet.BindOneWay(PeriodSeparators,
				(v, value) => v.ChartFramePeriod = value, vm => vm.ChartContextViewModel.ChartFramePeriod);

			bindingSet.BindVisibility(PeriodSeparators, vm => vm.IsPeriodSeparatorsVisibleViewModel.Value);

			bindingSet.BindOneWay(PeriodSeparators,
				(v, value) => v.Stroke = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.PeriodSeparatorsStroke);
		}

		/// <summary>
		/// Visibility passes the chart options through HasFlagToVisibleOtherwiseToGoneConverter
		/// with ChartOption.Grid. The vertical grid uses the same option, so one setting controls
		/// both grids.
		/// </summary>
		private void BindHorizontalGridLines(BindingDescriptionSet<MainPanelGridArea, IMainPanelViewModel> bindingSet)
		{
			bindingSet.BindVisibility(HorizontalGridLines,
				vm => vm.ChartOptionsViewModel.Options,
				HasFlagToVisibleOtherwiseToGoneConverter.Instance,
				ChartOption.Grid);

			bindingSet.BindOneWayNullifyOnDispose(HorizontalGridLines,
				(v, value) => v.PanelViewModel = value, vm => vm);

			bindingSet.BindOneWay(HorizontalGridLines,
				(v, value) => v.StrokeColor = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.GridStroke);
		}

		/// <summary>
		/// Unlike the horizontal grid, the vertical grid also binds ZoomParameters, while its
		/// visibility and stroke come from the same Grid option and GridStroke colour.
		/// </summary>
		private void BindVerticalGridLines(BindingDescriptionSet<MainPanelGridArea, IMainPanelViewModel> bindingSet)
		{
			bindingSet.BindVisibility(VerticalGridLines,
				vm => vm.ChartOptionsViewModel.Options,
				HasFlagToVisibleOtherwiseToGoneConverter.Instance,
				ChartOption.Grid);

			bindingSet.BindOneWay(VerticalGridLines,
				(v, value) => v.ZoomParameters = value, vm => vm.ChartContextViewModel.ZoomParameters);

			bindingSet.BindOneWayNullifyOnDispose(VerticalGridLines,
				(v, value) =>
				{
					v.PanelViewModel = value;
				},
				vm => vm);

			bindingSet.BindOneWay(VerticalGridLines,
				(v, value) => v.StrokeColor = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.GridStroke);
		}

		/// <summary>
		/// Keeps current the four values Prebind set once, and adds the theme, which Prebind does
		/// not set.
		/// </summary>
		private void BindTrendBarsView(BindingDescriptionSet<MainPanelGridArea, IMainPanelViewModel> bindingSet)
		{
			bindingSet
				.BindOneWayNullifyOnDispose(TrendBarsView,
					(v, value) => v.PanelViewModel = value, vm => vm)
				.BindOneWay(TrendBarsView,
					(v, value) => v.ZoomParameters = value, vm => vm.ChartContextViewModel.ZoomParameters)
				.BindOneWay(TrendBarsView,
					(v, value) => v.PlotType = value, vm => vm.PlotTypeViewModel.PlotType)
				.BindOneWay(TrendBarsView,
					(v, value) => v.Theme = value, vm => vm.ColorsViewModel.Theme)
				.BindOneWay(TrendBarsView,
					(v, value) => v.ChartFramePeriod = value, vm => vm.ChartContextViewModel.ChartFramePeriod);
		}

		/// <summary>
		/// Drawings get the panel view model and the chart theme from ColorsViewModel.Theme.
		/// </summary>
		private void BindDrawingsView(BindingDescriptionSet<MainPanelGridArea, IMainPanelViewModel> bindingSet)
		{
			bindingSet
				.BindOneWayNullifyOnDispose(DrawingsView,
					(v, value) => v.PanelViewModel = value, vm => vm)
				.BindOneWay(DrawingsView,
					(v, value) => v.ChartTheme = value, vm => vm.ColorsViewModel.Theme);
		}

		/// <summary>
		/// The ?? caches the first non-null lookup. If the id is not found the result stays null
		/// and the lookup runs again on the next access.
		/// </summary>
		private IndicatorLinesView IndicatorLinesView => _indicatorLinesView ?? (_indicatorLinesView = FindViewById<IndicatorLinesView>(Resource.Id.IndicatorLinesView));

		private CloudsOfIchimokusCollectionPanelView CloudsOfIchimokusCollectionView => _cloudsOfIchimokusCollectionPanelView ?? (_cloudsOfIchimokusCollectionPanelView = FindViewById<CloudsOfIchimokusCollectionPanelView>(Resource.Id.CloudsOfIchimokusCollectionView));

		private TrendBarsView TrendBarsView => _trendBarsView ?? (_trendBarsView = FindViewById<TrendBarsView>(Resource.Id.TrendBarsView));

		/// <summary>
		/// Unlike the other children, this one is public and is not cached, so each access calls
		/// FindViewById again.
		/// </summary>
		public DrawingsView DrawingsView => FindViewById<DrawingsView>(Resource.Id.DrawingsView);

		private TickVolumeView TickVolumeView => _tickVolumeView ?? (_tickVolumeView = FindViewById<TickVolumeView>(Resource.Id.TickVolumeView));

		/// <summary>
		/// Tick volume visibility follows ShowTickVolume directly, with no converter, and its
		/// stroke comes from the TickVolume colour.
		/// </summary>
		private void BindTickVolumeView(BindingDescriptionSet<MainPanelGridArea, IMainPanelViewModel> bindingSet)
		{
			bindingSet.BindVisibility(TickVolumeView, vm => vm.ShowTickVolume);

			bindingSet.BindOneWayNullifyOnDispose(TickVolumeView,
				(v, value) => v.PanelViewModel = value, vm => vm);

			bindingSet.BindOneWay(TickVolumeView,
				(v, value) => v.Stroke = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.TickVolume);
		}

		/// <summary>
		/// Looked up as a plain View, since only its visibility is bound.
		/// </summary>
		private View ProgressBarArea => _progressBarArea ?? (_progressBarArea = FindViewById<View>(Resource.Id.ProgressBarArea));

		private VerticalGridLines VerticalGridLines => _verticalGridLines ?? (_verticalGridLines = FindViewById<VerticalGridLines>(Resource.Id.VerticalGridLines));
		
		private HorizontalGridLines HorizontalGridLines => _horizontalGridLines ?? (_horizontalGridLines = FindViewById<HorizontalGridLines>(Resource.Id.HorizontalGridLines));

		private PeriodSeparators PeriodSeparators => _periodSeparators ?? (_periodSeparators = FindViewById<PeriodSeparators>(Resource.Id.PeriodSeparators));

		private PanelTitleListView PanelTitleListView => _panelTitleListView ?? (_panelTitleListView = FindViewById<PanelTitleListView>(Resource.Id.PanelTitleListView));
	}
}
