/*
 * Hosts one indicator panel of the chart. It inflates control_indicator_panel, binds the y-axis,
 * crosshair tool panel, grid area and separators to an IIndicatorPanelViewModel, and owns a set of
 * gesture and drawing controllers for the grid. CreateControllersIfPossible builds all the
 * controllers together from a new view model, and DisposeControllersIfNeeded tears them down
 * together. Each controller gets its dependencies from the view model, the child views or
 * Resolver.Instance. The base class decides when these two overrides run, and the child views are
 * looked up by id each time a property is read.
 */
using Android.Content;
using Android.Util;
using Core.Binding;
using Core.Binding.BindingContext;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Performance;
using JetBrains.Annotations;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Chart.Panels.Indicators;
using Mobile.Droid.miriNex.Infrastructure;
using Core.Framework.Extension.Application;
using Mobile.ViewModels.Chart.Controllers;
using Mobile.Droid.miriNex.Views.Chart.AutoScale;
using Mobile.Droid.miriNex.Views.Chart.Crosshair;
using Mobile.Droid.miriNex.Views.Chart.Scroll;
using Mobile.Droid.miriNex.Views.Chart.Zoom;
using Mobile.ViewModels.Chart.Drawings;
using Mobile.ViewModels.Chart.Services;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Chart
{
    public class IndicatorPanelView : ChartViewWithInnerControllers<IndicatorPanelView, IIndicatorPanelViewModel>
    {
        protected override int LayoutId => Resource.Layout.control_indicator_panel;

        /// <summary>
        /// These controller fields stay null until CreateControllersIfPossible receives a non-null
        /// view model, and DisposeControllersIfNeeded resets them to null.
        /// </summary>
        private AutoScaleController _autoScaleController;
        private ICrosshairPanelController _crosshairPanelController;
        private IDrawingsController _drawingsController;
        private ScaleToFitOnDoubleTapController _scaleToFitOnDoubleTapController;
        private ScrollController _scrollController;
        private ZoomController _zoomController;

        /// <summary>
        /// Created alongside the controllers, and cancelled and dropped alongside them.
        /// </summary>
        [CanBeNull] private IPrivateCancellationToken _privateCancellationToken;

        public IndicatorPanelView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// The scroll controller works on the grid area and takes its IChoreographer from the
        /// resolver rather than from the caller.
        /// </summary>
        private static ScrollController CreateScrollController(IGridArea mainPanelGridArea, IPanelViewModel panelViewModel)
        {
            var choreographer = Resolver.Instance.Resolve<IChoreographer>();
            return new ScrollController(mainPanelGridArea, panelViewModel, choreographer);
        }

        protected override void ApplyStyles()
        {
            base.ApplyStyles();

            // Indicator panels hide the crosshair tool panel's date-time label. Setting it after
            // the base styles means nothing in the base call can leave it shown.
            CrosshairToolPanelView.ShowDateTimeLabel = false;
        }

        protected override void CreateBindings(BindingDescriptionSet<IndicatorPanelView, IIndicatorPanelViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The y-axis receives the scale precision, the whole view model and the axis colours.
            // Each colour value is converted with ToAndroidColor before it is assigned.
            bindingSet.BindOneWay(YAxis, (v, value) => v!.ScalePrecision = value, vm => vm.ScalePrecision);
            bindingSet.BindOneWayNullifyOnDispose(YAxis, (v, value) => v!.PanelViewModel = value, vm => vm);
            bindingSet.BindOneWay(YAxis, (v, value) => v!.SeparatorStroke = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.AxisSeparator);
            bindingSet.BindOneWay(YAxis, (v, value) => v!.LabelForeground = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.AxisLabelForeground);

            // The crosshair tool panel gets only its own sub-view-model as data context, while the
            // grid area gets the whole panel view model.
            bindingSet.BindDataContext(CrosshairToolPanelView, vm => vm.CrosshairToolPanelViewModel);
            bindingSet.BindDataContext(IndicatorPanelGridArea, vm => vm);

            // The root, the tools separator and the y-axis separator take their backgrounds from
            // the colour configuration as ARGB values.
            bindingSet.BindBackgroundToArgb(this, vm => vm.ColorsViewModel.Configuration.Background);
            bindingSet.BindBackgroundToArgb(SeparatorView, vm => vm.ColorsViewModel.Configuration.ToolsPanelBackground);
            bindingSet.BindBackgroundToArgb(YAxisSeparator, vm => vm.ColorsViewModel.Configuration.AxisSeparator);
        }

        private static AutoScaleController CreateAutoScaleController(IPanelViewModel panelViewModel)
        {
            return new AutoScaleController(panelViewModel);
        }

        /// <summary>
        /// The zoom controller only needs a plain Android View for the grid, plus an IZoomService
        /// from the resolver.
        /// </summary>
        private static ZoomController CreateZoomController(Android.Views.View gridArea, IPanelViewModel panelViewModel)
        {
            var zoomService = Resolver.Instance.Resolve<IZoomService>();
            return new ZoomController(gridArea, panelViewModel, zoomService);
        }

        private static ScaleToFitOnDoubleTapController CreateScaleToFitOnDoubleTapController(IPanelViewModel panelViewModel, Axes.Y.YAxis yAxis)
        {
            return new ScaleToFitOnDoubleTapController(panelViewModel, yAxis);
        }

        protected override void CreateControllersIfPossible(IIndicatorPanelViewModel? newViewModel)
        {
            // Without a view model there is nothing to build controllers from, so the fields keep
            // whatever values they already hold.
            if (newViewModel is null)
            {
                return;
            }

            _privateCancellationToken = new PrivateCancellationToken();

            var panelContext = newViewModel.PanelContext;
            _scrollController = CreateScrollController(IndicatorPanelGridArea, newViewModel);
            _autoScaleController = CreateAutoScaleController(newViewModel);
            _scaleToFitOnDoubleTapController = CreateScaleToFitOnDoubleTapController(newViewModel, YAxis);
            // The crosshair and drawings controllers come from resolved factories instead of
            // constructors; the false argument is passed to the factory unchanged.
            _crosshairPanelController = Resolver.Instance.Resolve<ICrosshairPanelControllerFactory>().Create(false, panelContext, newViewModel.CrosshairToolPanelViewModel, IndicatorPanelGridArea);
            _zoomController = CreateZoomController(IndicatorPanelGridArea, newViewModel);
            // The drawings controller draws into the grid's DrawingsView, reads from the
            // chart-wide UIThreadDrawingRepository, and receives the OnlyVerticalLineFilter
            // singleton.
            _drawingsController = Resolver.Instance.Resolve<IDrawingsControllerFactory>().Create(IndicatorPanelGridArea.DrawingsView, IndicatorPanelGridArea, newViewModel.PanelContext, newViewModel.ChartContext.UIThreadDrawingRepository, OnlyVerticalLineFilter.Instance);
        }

        protected override void DisposeControllersIfNeeded()
        {
            // Every step uses ?. and then nulls the field, so a second call, or a call before any
            // controllers exist, does nothing. The token is cancelled before any controller is
            // disposed.
            _privateCancellationToken?.Cancel();
            _privateCancellationToken = null;

            _scrollController?.Dispose();
            _scrollController = null;

            _scaleToFitOnDoubleTapController?.Dispose();
            _scaleToFitOnDoubleTapController = null;

            _crosshairPanelController?.Dispose();
            _crosshairPanelController = null;

            _autoScaleController?.Dispose();
            _autoScaleController = null;

            _zoomController?.Dispose();
            _zoomController = null;

            _drawingsController?.Dispose();
            _drawingsController = null;
        }

        /// <summary>
        /// Adds nothing beyond the base disposal; controller cleanup lives in
        /// DisposeControllersIfNeeded.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each read calls FindViewById again. The ! only silences the null check, so a layout
        /// without this id would hand null to the caller.
        /// </summary>
        private IndicatorPanelGridArea IndicatorPanelGridArea => FindViewById<IndicatorPanelGridArea>(Resource.Id.indicator_panel_grid)!;
        private Axes.Y.YAxis YAxis => FindViewById<Axes.Y.YAxis>(Resource.Id.indicator_panel_y_axis)!;
        private Android.Views.View YAxisSeparator => FindViewById<Android.Views.View>(Resource.Id.indicator_panel_y_separator)!;

        private CrosshairToolPanelView CrosshairToolPanelView => FindViewById<CrosshairToolPanelView>(Resource.Id.indicator_panel_crosshair_tool)!;
        private Android.Views.View SeparatorView => FindViewById<Android.Views.View>(Resource.Id.indicator_panel_separator)!;
    }
}
