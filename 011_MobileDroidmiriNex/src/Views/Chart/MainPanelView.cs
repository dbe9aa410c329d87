/*
 * Hosts the main chart panel, inflating the ChartView layout and wiring its axes, bid/ask price
 * lines, crosshair panel, trade and target-level lists, drawings anchor and warning icons to an
 * IMainPanelViewModel. Prebind pushes the view model's current values straight into the child
 * views, and CreateBindings keeps those same properties, plus colors, visibility and commands, in
 * step afterwards. Scroll, zoom, auto-scale, double-tap fit, crosshair, trade and drawings
 * controllers exist only while the chart is maximized. CreateControllersIfPossible and
 * DisposeControllersIfNeeded share the private cancellation token that marks whether a controller
 * set is live. Every child view is found by resource id each time it is read.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Core;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Cancellation;
using Common.Domain.Application.Themes;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Views.Chart.AutoScale;
using Mobile.Droid.miriNex.Views.Chart.Axes;
using Mobile.Droid.miriNex.Views.Chart.Axes.Y;
using Mobile.Droid.miriNex.Views.Chart.Crosshair;
using Mobile.Droid.miriNex.Views.Chart.Drawings;
using Mobile.Droid.miriNex.Views.Chart.Scroll;
using Mobile.Droid.miriNex.Views.Chart.Targets.Bbsp;
using Mobile.Droid.miriNex.Views.Chart.Targets.TradingCentral;
using Mobile.Droid.miriNex.Views.Chart.Trades;
using Mobile.Droid.miriNex.Views.Chart.Zoom;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Controllers;
using Mobile.ViewModels.Chart.Crosshair.Tool;
using Mobile.ViewModels.Chart.Drawings;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Chart.Targets.Bbsp.Levels;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Levels;
using Mobile.ViewModels.Chart.Trades;

namespace Mobile.Droid.miriNex.Views.Chart
{
	/// <summary>
	/// The view type and view-model type passed to the base class are the same ones that
	/// CreateBindings' binding set is typed on.
	/// </summary>
	public class MainPanelView : ChartViewWithInnerControllers<MainPanelView, IMainPanelViewModel>
	{
		/// <summary>
		/// All controller fields are null until CreateControllersIfPossible succeeds for a
		/// maximized chart. DisposeControllersIfNeeded sets them back to null.
		/// </summary>
		private AutoScaleController _autoScaleController;
		private IChartPriceScrollableCollectionController _chartTradeCollectionController;
		private ICrosshairPanelController _crosshairPanelController;
		private IDrawingsController _drawingsController;
		/// <summary>
		/// Non-null while a controller set is being built or is live. DisposeControllersIfNeeded
		/// cancels it and clears it.
		/// </summary>
		private IPrivateCancellationToken _privateCancellationToken;
		private ScaleToFitOnDoubleTapController _scaleToFitOnDoubleTapController;
		private ScrollController _scrollController;
		private ZoomController _zoomController;

		public MainPanelView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		protected override int LayoutId => Resource.Layout.ChartView;

		/// <summary>
		/// Runs the base styling first, then adds the main-panel-only settings on top.
		/// </summary>
		protected override void ApplyStyles()
		{
			base.ApplyStyles();

			// The crosshair tool panel in this panel also shows the date/time label.
			CrosshairToolPanelView.ShowDateTimeLabel = true;

			// One default width is read once and shared by both price lines, so bid and ask are
			// drawn equally thick.
			var lineWidthInPixels = DefaultLineWidthProvider.GetDefaultLineWidthInPixels();

			// Line colors come from theme attributes resolved on this view, not from the view
			// model. Only the background color of these lines is bound later.
			var bidColor = this.GetMaterialColor(Resource.Attribute.BidLineColor);
			BidLineView.LineParameters = new LineParameters(bidColor, lineWidthInPixels, 0f);

			var askColor = this.GetMaterialColor(Resource.Attribute.AskLineColor);
			AskLineView.LineParameters = new LineParameters(askColor, lineWidthInPixels, 0f);
		}

		/// <summary>
		/// The factory helpers below are static. They take their services from the shared Resolver,
		/// so they depend only on their arguments and the container.
		/// </summary>
		private static AutoScaleController CreateAutoScaleController(IPanelViewModel panelViewModel)
		{
			return new AutoScaleController(panelViewModel);
		}

		private static ZoomController CreateZoomController(View gridArea, IPanelViewModel panelViewModel)
		{
			var zoomService = Resolve<IZoomService>();
			return new ZoomController(gridArea, panelViewModel, zoomService);
		}

		private static ScrollController CreateScrollController(IGridArea mainPanelGridArea, IPanelViewModel panelViewModel)
		{
			var choreographer = Resolve<IChoreographer>();
			return new ScrollController(mainPanelGridArea, panelViewModel, choreographer);
		}

		private static ScaleToFitOnDoubleTapController CreateScaleToFitOnDoubleTapController(IMainPanelViewModel panelViewModel, YAxis yAxis)
		{
			return new ScaleToFitOnDoubleTapController(panelViewModel, yAxis);
		}

		/// <summary>
		/// Builds the full controller set, or nothing, for a non-null view model of a maximized
		/// chart.
		/// </summary>
		protected override void CreateControllersIfPossible(IMainPanelViewModel newViewModel)
		{
			if (newViewModel == null)
				return;

			// Creation stops only for a token that exists and is already canceled. A null token,
			// because none was created yet or DisposeControllersIfNeeded cleared it, lets creation
			// go on.
			if (_privateCancellationToken?.IsCanceled ?? false)
				return;

			var panelViewModel = newViewModel;
			var panelContext = panelViewModel.PanelContext;
			// Charts in any other size get no scroll, zoom, crosshair, trade or drawings
			// controllers. They still receive the bound data from CreateBindings.
			if (panelContext.ChartContext.ChartSize != ChartSize.Maximized)
				return;

			// A fresh token is set before any controller is made, so a dispose that runs during
			// creation can cancel or clear it.
			_privateCancellationToken = new PrivateCancellationToken();

			// Scroll, zoom and the crosshair controller all attach to the same MainPanelGridArea.
			// Double-tap fitting works through the Y axis.
			_scrollController = CreateScrollController(MainPanelGridArea, panelViewModel);
			_scaleToFitOnDoubleTapController = CreateScaleToFitOnDoubleTapController(newViewModel, YAxis);

			_zoomController = CreateZoomController(MainPanelGridArea, panelViewModel);
			_autoScaleController = CreateAutoScaleController(panelViewModel);

			// The first argument, true, is passed as it stands to the factory, together with the
			// panel context, the crosshair view model and the grid area.
			_crosshairPanelController = Resolve<ICrosshairPanelControllerFactory>().Create(true, panelContext, panelViewModel.CrosshairToolPanelViewModel, MainPanelGridArea);

			// Checked again after the crosshair factory call. If DisposeControllersIfNeeded ran in
			// between, the field is null and the trade and drawings controllers are not created.
			if (_privateCancellationToken == null || _privateCancellationToken.IsCanceled)
				return;

			_chartTradeCollectionController = Resolve<IChartPriceScrollableCollectionControllerFactory>().Create(panelContext, panelViewModel.ChartPriceScrollables, MainPanelGridArea);

			// The drawings controller gets both the grid area's drawings view and the anchor view,
			// the chart's UI-thread drawing repository, and AllDrawingsMatchFilter.Instance as its
			// filter. It uses the resolver directly, which is the same call the Resolve helper
			// makes.
			_drawingsController = Resolver.Instance.Resolve<IDrawingsControllerFactory>().Create(new DrawingViewCollection(MainPanelGridArea.DrawingsView, DrawingsAnchorView),
				MainPanelGridArea, panelViewModel.PanelContext, panelViewModel.PanelContext.ChartContext.UIThreadDrawingRepository,
				AllDrawingsMatchFilter.Instance);
		}

		/// <summary>
		/// Shorthand for the shared Resolver instance, used by the static factory helpers.
		/// </summary>
		private static T Resolve<T>()
		{
			return Resolver.Instance.Resolve<T>();
		}

		/// <summary>
		/// Copies the view model's current values into the child views synchronously. Axes, price
		/// lines and data contexts therefore hold valid state before the bindings from
		/// CreateBindings are attached.
		/// </summary>
		public override BindMode Prebind(IMainPanelViewModel viewModel)
		{
			base.Prebind(viewModel);

			XAxis.ZoomParameters = viewModel.ChartContextViewModel.ZoomParameters;
			XAxis.PanelViewModel = viewModel;

			YAxis.ScalePrecision = viewModel.ScalePrecision;
			YAxis.PanelViewModel = viewModel;

			AskLineView.Price = viewModel.AskLineViewModelWrapper.UIThreadPriceLineViewModel.Price;
			AskLineView.PanelContext = viewModel.PanelContext;
			// The ask line is shown only when Options has the BidAndAskAsLines flag and is
			// otherwise Gone. The bid line below checks BidAndAskAsCandles, the same flags
			// CreateBindings uses.
			AskLineView.Visibility = HasFlagToVisibleOtherwiseToGoneConverter.ConvertStatic(viewModel.ChartOptionsViewModel.Options, ChartOption.BidAndAskAsLines);

			BidLineView.Price = viewModel.BidLineViewModelWrapper.UIThreadPriceLineViewModel.Price;
			BidLineView.Visibility = HasFlagToVisibleOtherwiseToGoneConverter.ConvertStatic(viewModel.ChartOptionsViewModel.Options, ChartOption.BidAndAskAsCandles);
			BidLineView.PanelContext = viewModel.PanelContext;

			MainPanelGridArea.DataContext = viewModel;
			CrosshairToolPanelView.DataContext = viewModel.CrosshairToolPanelViewModel;

			return BindMode.Full;
		}

		/// <summary>
		/// Keeps the child views updated after Prebind. The NullifyOnDispose variants are used
		/// where a view holds the view model, its panel context or an item collection.
		/// </summary>
		protected override void CreateBindings(BindingDescriptionSet<MainPanelView, IMainPanelViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			bindingSet.BindOneWay(XAxis, (v, value) => v.ZoomParameters = value, vm => vm.ChartContextViewModel.ZoomParameters);

			bindingSet.BindOneWayNullifyOnDispose(XAxis, (v, value) => v.PanelViewModel = value, vm => vm);

			// Axis separator and label colors are converted from view-model colors to Android
			// colors on every change.
			bindingSet.BindOneWay(XAxis, (v, value) => v.SeparatorStroke = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.AxisSeparator);

			bindingSet.BindOneWay(XAxis, (v, value) => v.LabelForeground = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.AxisLabelForeground);

			bindingSet.BindOneWay(YAxis, (v, value) => v.ScalePrecision = value, vm => vm.ScalePrecision);

			bindingSet.BindOneWayNullifyOnDispose(YAxis, (v, value) => v.PanelViewModel = value, vm => vm);

			bindingSet.BindOneWay(YAxis, (v, value) => v.SeparatorStroke = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.AxisSeparator);

			bindingSet.BindOneWay(YAxis, (v, value) => v.LabelForeground = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.AxisLabelForeground);

			bindingSet.BindOneWay(AskLineView, (v, value) => v.Price = value, vm => vm.AskLineViewModelWrapper.UIThreadPriceLineViewModel.Price);

			bindingSet.BindVisibility(AskLineView, vm => vm.ChartOptionsViewModel.Options, HasFlagToVisibleOtherwiseToGoneConverter.Instance, ChartOption.BidAndAskAsLines);

			bindingSet.BindOneWayNullifyOnDispose(AskLineView, (v, value) => v.PanelContext = value, vm => vm.PanelContext);

			bindingSet.BindOneWay(AskLineView, (v, value) => v.BackgroundColor = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.Background);

			bindingSet.BindOneWay(BidLineView, (v, value) => v.Price = value, vm => vm.BidLineViewModelWrapper.UIThreadPriceLineViewModel.Price);

			bindingSet.BindVisibility(BidLineView, vm => vm.ChartOptionsViewModel.Options, HasFlagToVisibleOtherwiseToGoneConverter.Instance, ChartOption.BidAndAskAsCandles);

			bindingSet.BindOneWayNullifyOnDispose(BidLineView, (v, value) => v.PanelContext = value, vm => vm.PanelContext);

			bindingSet.BindOneWay(BidLineView, (v, value) => v.BackgroundColor = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.Background);

			// The grid area and the crosshair panel get their own data contexts, so their inner
			// bindings resolve against the whole view model and the crosshair view model
			// respectively.
			bindingSet.BindDataContext(MainPanelGridArea, vm => vm);

			bindingSet.BindDataContext(CrosshairToolPanelView, vm => vm.CrosshairToolPanelViewModel);

			bindingSet.BindOneWayNullifyOnDispose(ChartPriceScrollableCollectionView, (v, value) => v.ItemsSource = value, vm => vm.ChartPriceScrollables.MainThreadViewModel.Items);

			// TopItem is bound with BindProperty rather than one-way, unlike the ItemsSource above
			// it.
			bindingSet.BindProperty(ChartPriceScrollableCollectionView, v => v.TopItem, vm => vm.ChartPriceScrollables.MainThreadViewModel.TopItem);

			// Trades and both target-level lists are hidden while LoadingStatusViewModel.IsLoading
			// is true and shown otherwise.
			bindingSet.BindInvertedVisibility(ChartPriceScrollableCollectionView, vm => vm.LoadingStatusViewModel.IsLoading);

			bindingSet.BindOneWayNullifyOnDispose(ChartTradingCentralTargetLevelCollectionView, (v, value) => v.ItemsSource = value, vm => vm.TradingCentralTarget.MainThreadTradingCentralViewModel.Levels);

			bindingSet.BindInvertedVisibility(ChartTradingCentralTargetLevelCollectionView, vm => vm.LoadingStatusViewModel.IsLoading);

			bindingSet.BindOneWayNullifyOnDispose(ChartBbspTargetLevelCollectionView, (v, value) => v.ItemsSource = value, vm => vm.BbspTarget.MainThreadTradingCentralViewModel.Levels);

			bindingSet.BindInvertedVisibility(ChartBbspTargetLevelCollectionView, vm => vm.LoadingStatusViewModel.IsLoading);

			// The panel background and both axis separators follow the view model's color
			// configuration as ARGB backgrounds.
			bindingSet.BindBackgroundToArgb(this, vm => vm.ColorsViewModel.Configuration.Background);

			bindingSet.BindBackgroundToArgb(YAxisSeparator, vm => vm.ColorsViewModel.Configuration.AxisSeparator);

			bindingSet.BindBackgroundToArgb(XAxisSeparator, vm => vm.ColorsViewModel.Configuration.AxisSeparator);

			// The drawings anchor view gets the whole view model and the chart theme, alongside
			// the grid area's drawings view that the drawings controller uses.
			bindingSet.BindOneWayNullifyOnDispose(DrawingsAnchorView, (v, value) => v.PanelViewModel = value, vm => vm);

			bindingSet.BindOneWay(DrawingsAnchorView, (v, value) => v.ChartTheme = value, vm => vm.ColorsViewModel.Theme);

			// Each warning icon holder is visible only while its flag is true, and tapping it runs
			// the matching dialog command with enablement taken from that command.
			bindingSet.BindVisibility(LimitTradesCountWarningImageHolderView, vm => vm.ChartPriceScrollables.MainThreadViewModel.IsWarningImageVisible)
				.BindClickAndEnability(LimitTradesCountWarningImageHolderView, vm => vm.ChartPriceScrollables.MainThreadViewModel.ShowLimitWarningDialogCommand);

			bindingSet.BindVisibility(HangingTrendBarRequestsWarningImageHolderView, vm => vm.UIThreadChartHangingRequestsWarningsViewModel.MainThreadViewModel.HasHangingRequests)
				.BindClickAndEnability(HangingTrendBarRequestsWarningImageHolderView, vm => vm.UIThreadChartHangingRequestsWarningsViewModel.MainThreadViewModel.ShowHangingRequestsDialogCommand);

			bindingSet.BindVisibility(HangingTrendBarRequestsWarningImageHolderView, vm => vm.UIThreadChartHangingRequestsWarningsViewModel.MainThreadViewModel.HasHangingRequests)
				.BindClickAndEnability(HangingTrendBarRequestsWarningImageHolderView, vm => vm.UIThreadChartHangingRequestsWarningsViewModel.MainThreadViewModel.ShowHangingRequestsDialogCommand);

			// The scroll-to-end icon runs ScrollToTheEndCommand. Its image and its visibility are
			// both derived from ScrollToDefaultPositionKind through separate converters.
			bindingSet.BindClickAndEnability(ScrollToTheEndImageView, vm => vm.ScrollToDefaultPositionViewModel.ScrollToTheEndCommand)
				.BindImageResourceFromId(ScrollToTheEndImageView, vm => vm.ScrollToDefaultPositionViewModel.ScrollToDefaultPositionKind, ScrollToDefaultPositionKindToResourceIdConverter.Instance)
				.BindVisibility(ScrollToTheEndImageView, vm => vm.ScrollToDefaultPositionViewModel.ScrollToDefaultPositionKind, ScrollToDefaultPositionKindToVisibilityConverter.Instance);
		}

		/// <summary>
		/// The token is canceled and cleared first, so a creation pass that reaches its later check
		/// stops. Each controller is then disposed and set to null. A second call does nothing, and
		/// the next CreateControllersIfPossible starts from an empty set.
		/// </summary>
		protected override void DisposeControllersIfNeeded()
		{
			_privateCancellationToken?.Cancel();
			_privateCancellationToken = null;

			_scrollController?.Dispose();
			_scrollController = null;

			_autoScaleController?.Dispose();
			_autoScaleController = null;

			_scaleToFitOnDoubleTapController?.Dispose();
			_scaleToFitOnDoubleTapController = null;

			_crosshairPanelController?.Dispose();
			_crosshairPanelController = null;

			_zoomController?.Dispose();
			_zoomController = null;

			_chartTradeCollectionController?.Dispose();
			_chartTradeCollectionController = null;

			_drawingsController?.Dispose();
			_drawingsController = null;
		}

		/// <summary>
		/// Child views are looked up by id on each access, with no caching. Each property therefore
		/// returns whatever view the inflated layout holds under that id.
		/// </summary>
		private PriceLineView BidLineView => FindViewById<PriceLineView>(Resource.Id.MainPanel_BidLineView);

		private PriceLineView AskLineView => FindViewById<PriceLineView>(Resource.Id.MainPanel_AskLineView);

		private View XAxisSeparator => FindViewById<View>(Resource.Id.MainPanel_XAxisSeparator);

		private View YAxisSeparator => FindViewById<View>(Resource.Id.MainPanel_YAxisSeparator);

		private XAxis XAxis => FindViewById<XAxis>(Resource.Id.MainPanel_XAxis);

		private YAxis YAxis => FindViewById<YAxis>(Resource.Id.MainPanel_YAxis);

		private ImageView ScrollToTheEndImageView => FindViewById<ImageView>(Resource.Id.MainPanel_ScrollToTheLastPositionImageView);

		/// <summary>
		/// The grid area is the view with the MainPanel_ActiveDragLayer id. Scroll, zoom,
		/// crosshair, trade and drawings controllers all receive it.
		/// </summary>
		private MainPanelGridArea MainPanelGridArea => FindViewById<MainPanelGridArea>(Resource.Id.MainPanel_ActiveDragLayer);

		private CrosshairToolPanelView CrosshairToolPanelView => FindViewById<CrosshairToolPanelView>(Resource.Id.MainPanel_CrosshairToolView);

		private ChartPriceScrollableCollectionView ChartPriceScrollableCollectionView => FindViewById<ChartPriceScrollableCollectionView>(Resource.Id.MainPanel_Trades);

		private ChartTradingCentralTargetLevelCollectionView ChartTradingCentralTargetLevelCollectionView => FindViewById<ChartTradingCentralTargetLevelCollectionView>(Resource.Id.MainPanel_TradingCentralTargetLevelCollection);

		private ChartBbspTargetLevelCollectionView ChartBbspTargetLevelCollectionView => FindViewById<ChartBbspTargetLevelCollectionView>(Resource.Id.MainPanel_BbspTargetLevelCollection);

		private DrawingsAnchorView DrawingsAnchorView => FindViewById<DrawingsAnchorView>(Resource.Id.MainPanel_DrawingsAnchorView);

		private FrameLayout LimitTradesCountWarningImageHolderView => FindViewById<FrameLayout>(Resource.Id.MainPanel_LimitTradesCountWarningImageHolderView);

		/// <summary>
		/// The hanging trend-bar requests icon holder drives both its own visibility and its click
		/// command from UIThreadChartHangingRequestsWarningsViewModel.
		/// </summary>
		private FrameLayout HangingTrendBarRequestsWarningImageHolderView => FindViewById<FrameLayout>(Resource.Id.MainPanel_HangingTrendBarRequestsWarningImageHolderView);
	}
}
