/*
 * Renders the price chart for a closed deal: the bar series, a line and triangle markers for the
 * deal points, and balloon annotations. Bound properties supply the price range, view port, data
 * manager and deal points. OnDraw turns them into a price-to-pixel mapping and a date-to-pixel
 * mapping, and hands the same zoom values and date mapping to the XAxis view. It then draws bars,
 * line and triangles in that order on one pixel canvas. XAxis and ClosingDealChartBalloons must be
 * assigned before the first draw, because OnDraw uses both directly.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Chart;
using JetBrains.Annotations;
using Mobile.AlgoModel.DataManager;
using Common.Domain.Application.Themes;
using Common.Domain.ChartFrames;
using Common.Domain.Chart;
using Common.Domain.TrendBars;
using Common.Domain.User;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing.Services;
using Mobile.Droid.miriNex.CanvasImplementation;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Droid.miriNex.Views.Chart;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.ViewModels.Chart.Services;
using Mobile.Views.ClosingDealChart;
using Mobile.Views.TrendBars;
using Argb = Core.Framework.Extension.System.Argb;
using DateTimeTransformation = Mobile.ViewModels.Chart.DateTimeTransformation;
using PointF = Core.Framework.Extension.Chart.PointF;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Closing.Chart
{
    [global::Android.Runtime.Register("mirinex.ClosingDealChart")]
    public class ClosingDealChart : ViewWithLogs
    {
        /// <summary>
        /// These three service fields stay null until the matching private property below first
        /// resolves them from the container. Later reads reuse that cached instance.
        /// </summary>
        private IClosingDealChartBarWidthCalculator _closingDealChartBarWidthCalculator;
        private ITrendBarsDrawer _currentTrendBarsDrawer;
        private bool _isDataLoaded;
        /// <summary>
        /// Set in Dispose and checked in OnDraw, so a draw pass after disposal does nothing.
        /// </summary>
        private bool _isDisposed;
        private ITrendBarDrawerFactory _trendBarDrawerFactory;
        private IYTransformationCalculationService _yTransformationCalculationService;

        /// <summary>
        /// Shared by every AndroidPixelCanvas created in OnDraw, so text bounds measured in one
        /// pass stay available to later passes for the life of this view.
        /// </summary>
        private readonly Dictionary<StringPaintKeyKey, Android.Graphics.Rect> _maxTextBoundsCache = new Dictionary<StringPaintKeyKey, Android.Graphics.Rect>();

        public ClosingDealChart(Android.Content.Context context, IAttributeSet attrs = null)
            : base(context, attrs)
        {
        }

        [UsedImplicitly]
        public bool IsDataLoaded
        {
            get => _isDataLoaded;
            set
            {
                _isDataLoaded = value;
                // Only a change to true requests a redraw. Setting false just stores the flag, and
                // OnDraw then returns early on its next pass.
                if (IsDataLoaded)
                    Invalidate();
            }
        }

        [UsedImplicitly]
        [Core.Binding.Attributes.SetToNullAfterBindingAttribute]
        public IUIThreadDataManager UIThreadDataManager { get; set; }

        [UsedImplicitly]
        public TimeFrame? TimeFrame { get; set; }

        [UsedImplicitly]
        [Core.Binding.Attributes.SetToNullAfterBindingAttribute]
        public IViewPort ViewPort { get; set; }

        [UsedImplicitly]
        public MinMax? MinMax { get; set; }

        [UsedImplicitly]
        public int TrendBarsCount { get; set; }

        [UsedImplicitly]
        public bool DealHasProfit { get; set; }

        public ClosingDealDateTimeLineView XAxis { get; set; }

        [UsedImplicitly]
        [Core.Binding.Attributes.SetToNullAfterBindingAttribute]
        public IUserTimeOffsetService UserTimeOffsetService { get; set; }

        [UsedImplicitly]
        [Core.Binding.Attributes.SetToNullAfterBindingAttribute]
        public IDateTimeTransformationCalculator DateTimeTransformationCalculator { get; set; }

        public ClosingDealChartBalloons ClosingDealChartBalloons { get; set; }

        [UsedImplicitly]
        [Core.Binding.Attributes.SetToNullAfterBindingAttribute]
        public List<IClosingDealChartPointViewModel> Points { get; set; }

        private IClosingDealChartBarWidthCalculator ClosingDealChartBarWidthCalculator => _closingDealChartBarWidthCalculator ??= Resolver.Instance.Resolve<IClosingDealChartBarWidthCalculator>();

        private ITrendBarDrawerFactory TrendBarDrawerFactory => _trendBarDrawerFactory ??= Resolver.Instance.Resolve<ITrendBarDrawerFactory>();

        private IYTransformationCalculationService YTransformationCalculationService => _yTransformationCalculationService ??= Resolver.Instance.Resolve<IYTransformationCalculationService>();

        protected sealed override void OnDraw(Android.Graphics.Canvas canvas)
        {
            // Until data is loaded, or once the view is disposed, nothing of the chart is drawn.
            if (!IsDataLoaded || canvas == null || _isDisposed)
                return;

            var priceTransformation = YTransformationCalculationService.Calculate(MinMax, canvas.Height, 0, 0);

            // barSpace depends only on canvas width and bar count, and the three zoom values are
            // fixed multiples of it. With a barSpace of 8 px they are 80, 40 and 8.
            var barSpace = ClosingDealChartBarWidthCalculator.Calculate(canvas.Width, TrendBarsCount);
            var zoomParameters = new ZoomParameters(10 * barSpace, 5 * barSpace, 1 * barSpace);
            // Built fresh on every pass from the current record count, so a resize or a changed
            // record count is picked up on the next draw.
            var dateTimeTransformation = new DateTimeTransformation(new ChartXCoordinate(), UIThreadDataManager.RecordCount, zoomParameters);
            // The drawer is recreated on each pass with a fixed bar plot type and dark theme; only
            // the time frame comes from binding.
            _currentTrendBarsDrawer = TrendBarDrawerFactory.Create(
                ChartPlotType.Bars,
                Theme.Dark,
                new StandardTimeFramePeriod(TimeFrame.Value));

            var pixelCanvas = new AndroidPixelCanvas(canvas, _maxTextBoundsCache);
            var drawingArgs = new DrawingArgs(ViewPort, zoomParameters, UIThreadDataManager, dateTimeTransformation, priceTransformation, false, pixelCanvas, DateTimeTransformationCalculator);

            // The axis view gets the same zoom values and date mapping as the bars, so its labels
            // use the same date-to-pixel conversion.
            XAxis.ZoomParameters = zoomParameters;
            XAxis.DateTimeTransformation = dateTimeTransformation;
            XAxis.IsDataLoaded = true;

            // Bars are drawn first, so the deal line and triangles drawn afterwards paint over
            // them.
            _currentTrendBarsDrawer?.Draw(ref drawingArgs);

            // Each deal point is mapped to pixels through the same two mappings as the bars. The
            // array keeps the order and length of Points, so index i in both refers to the same
            // point.
            var chartPoints = Points
                .Select(point => new PointF(
                    (float)DateTimeTransformationCalculator.GetPixelByDateTime(dateTimeTransformation, point.Time),
                    (float)priceTransformation.GetPixelByPrice(point.Price)))
                .ToArray();

            var profitColor = this.GetMaterialColor(Resource.Color.md_theme_light_primary);
            var lossColor = this.GetMaterialColor(Resource.Color.md_theme_light_error);
            // The line and triangles take a single color chosen by DealHasProfit, while the
            // balloons are given both colors.
            var dealColor = DealHasProfit ? profitColor : lossColor;

            ClosingDealChartLineDrawer.Draw(barSpace, pixelCanvas, chartPoints, dealColor.AsArgb(), Argb.From(70, 255, 255, 255));
            ClosingDealChartTrianglesDrawer.Draw(Points, chartPoints, pixelCanvas, dealColor.AsArgb(), Argb.From(70, 255, 255, 255), barSpace);

            // The balloons are passed the two mappings rather than chartPoints.
            ClosingDealChartBalloons.AddBalloons(Points, DateTimeTransformationCalculator, dateTimeTransformation, priceTransformation, profitColor, lossColor);
        }

        protected override void Dispose(bool disposing)
        {
            // Set before the base disposal, and whether or not disposing is true, so any later
            // OnDraw call returns early.
            _isDisposed = true;

            if (disposing)
            {
                // Only the drawer reference is released; the resolved services stay cached.
                _currentTrendBarsDrawer = null;
            }

            base.Dispose(disposing);
        }
    }
}
