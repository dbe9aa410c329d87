/*
 * Keeps a chart's horizontal state and a panel's vertical mapping, and tells listeners whenever
 * either changes. ChartContext owns the x position, width and zoom, rebuilds a view port and a
 * date-time transformation from them on every read, and clamps each new position between the first
 * bar and the default start. Width, zoom and data changes all reposition by one rule: a chart
 * already at the default start is pinned there again, and any other chart is re-clamped. Every
 * repositioning notifies the date-time listeners and then Changed. PanelContext holds one panel's
 * y transformation and notifies its price listeners and YTransformationChanged on every
 * assignment.
 */
using System;
using Common.Domain.Application.Events;
using Common.Domain.Chart.Crosshair;
using Common.Domain.ValueSources;
using Mobile.AlgoModel.DataManager;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.ViewModels.Chart.Services.FlingEffect;

namespace Mobile.ViewModels.Chart.Context
{
    /// <summary>
    /// One chart's position and zoom over its bars. A new chart, and one at its latest bar, follows the
    /// data: new bars keep the last bar at the right edge; scrolled away, it stays where it is.
    /// </summary>
    public sealed class ChartContext : IChartContext
    {
        /// <summary>The free bars between the last bar and the right edge at the default position.</summary>
        public const int RightMarginBars = 3;

        private readonly Event<IDateTimeTransformationChangedListener> _dateTimeTransformationChangedEvent = new();
        private readonly DateTimeTransformationCalculator _calculator;
        private IZoomParameters _zoomParameters;
        private ChartXCoordinate _xCoordinate;
        /// <summary>
        /// Starts true, so a new chart opens pinned; it turns false only when a position before the
        /// default start is set.
        /// </summary>
        private bool _isAtDefaultPosition = true;
        private double _width;

        public ChartContext(IUIThreadDataManager dataManager, ChartSize chartSize, IZoomParameters zoomParameters,
            Common.Domain.Drawings.IMainThreadDrawingRepository drawingRepository = null, string symbolName = null)
        {
            UIThreadDrawingRepository = drawingRepository;
            SymbolName = symbolName;
            UIThreadDataManager = dataManager;
            ChartSize = chartSize;
            _zoomParameters = zoomParameters;
            _calculator = new DateTimeTransformationCalculator(dataManager);
            // Subscribed for the context's lifetime. Every data change repositions the chart
            // through OnDataChanged.
            dataManager.DataChanged += OnDataChanged;
        }

        public IFlingEffect FlingEffect { get; } = new FlingEffect();
        public Common.Domain.Drawings.IMainThreadDrawingRepository UIThreadDrawingRepository { get; }
        public string SymbolName { get; }
        public IUIThreadDataManager UIThreadDataManager { get; }
        public ChartSize ChartSize { get; }
        public IVariableValueSource<ChartMode> Mode { get; } = new VariableValueSource<ChartMode>(ChartMode.Normal);
        public ScrollState ScrollState { get; } = new();
        public ICrosshairToolModel CrosshairToolModel { get; } = new CrosshairToolModel();
        public IDateTimeTransformationCalculator DateTimeTransformationCalculator => _calculator;
        public IEvent<IDateTimeTransformationChangedListener> DateTimeTransformationChangedEvent => _dateTimeTransformationChangedEvent;

        /// <summary>
        /// Built afresh on every read from the current position, width, zoom and bar count, so it
        /// reflects the latest SetWidth, zoom or data change.
        /// </summary>
        public IViewPort ViewPort => Context.ViewPort.ViewPort.Create(_xCoordinate, _width, _zoomParameters, UIThreadDataManager.RecordCount, RightMarginBars);

        public IDateTimeTransformation DateTimeTransformation => new DateTimeTransformation(_xCoordinate, UIThreadDataManager.RecordCount, _zoomParameters);

        /// <summary>The user's time offset the axis labels are shown in; a change redraws them.</summary>
        public TimeSpan UserTimeOffset
        {
            get => _calculator.Offset;
            set
            {
                _calculator.Offset = value;
                RaiseChanged();
            }
        }

        public bool IsAtDefaultPosition => _isAtDefaultPosition;

        /// <summary>Raised after the position, zoom, width or data changed: every panel redraws.</summary>
        public event Action Changed;

        public IZoomParameters ZoomParameters
        {
            get => _zoomParameters;
            set
            {
                _zoomParameters = value;
                // A zoom change can move the default start. A pinned chart is pinned again to the
                // new start, while a scrolled one is re-clamped to the new range; both branches
                // raise Changed.
                if (_isAtDefaultPosition)
                    ScrollToDefaultPosition();
                else
                    ChangePosition(_xCoordinate);
            }
        }

        public void SetWidth(double width)
        {
            // Same repositioning rule as ZoomParameters, applied after the new width is stored so
            // the view port is built with it.
            _width = width;
            if (_isAtDefaultPosition)
                ScrollToDefaultPosition();
            else
                ChangePosition(_xCoordinate);
        }

        public void ChangePosition(ChartXCoordinate xCoordinate, CoercionMode coercionMode = CoercionMode.Default)
        {
            // Read before the new position is stored, so the default start reflects the current
            // width, zoom and bar count. The clamp keeps the index within 0 and defaultStart and
            // zeroes the offset at either end. With a default start of 97, index -4 becomes (0,
            // 0), index 120 becomes (97, 0), and index 50 is kept with its offset.
            var defaultStart = ViewPort.DefaultStartIndex;
            if (xCoordinate.Index < 0)
                xCoordinate = new ChartXCoordinate(0, 0);
            else if (xCoordinate.Index >= defaultStart)
                xCoordinate = new ChartXCoordinate(defaultStart, 0);
            _xCoordinate = xCoordinate;
            // Reaching the default start by scrolling also pins the chart, so later data changes
            // follow the last bar again.
            _isAtDefaultPosition = xCoordinate.Index >= defaultStart;
            RaiseChanged();
        }

        /// <summary>
        /// int.MaxValue / 2 is 1073741823. Whenever the default start is lower, the upper clamp in
        /// ChangePosition replaces this index with the default start.
        /// </summary>
        public void ScrollToDefaultPosition() => ChangePosition(new ChartXCoordinate(int.MaxValue / 2, 0));

        private void OnDataChanged()
        {
            // The default start depends on the bar count. A pinned chart moves to the new start,
            // while a scrolled one keeps its index, re-clamped, and so stays where it was.
            if (_isAtDefaultPosition)
                ScrollToDefaultPosition();
            else
                ChangePosition(_xCoordinate);
        }

        private void RaiseChanged()
        {
            // There is no check for an unchanged position or offset, so every call notifies both
            // the listeners and Changed.
            _dateTimeTransformationChangedEvent.ForEachListener(l => l.OnDateTimeTransformationChanged());
            Changed?.Invoke();
        }
    }

    /// <summary>A panel's vertical mapping; its changes are told to the panel's price lines.</summary>
    public sealed class PanelContext : IPanelContext
    {
        private readonly Event<IPriceTransformationChangedListener> _priceTransformationChangedEvent = new();
        /// <summary>
        /// Starts as YTransformation(1, 1) until the panel assigns its own.
        /// </summary>
        private IYTransformation _yTransformation = new YTransformation(1, 1);

        public PanelContext(string panelId, IChartContext chartContext, int scalePrecision = 0)
        {
            PanelId = panelId;
            ChartContext = chartContext;
            ScalePrecisionValueSource = new ConstantValueSource<int>(scalePrecision);
        }

        public string PanelId { get; }
        public IChartContext ChartContext { get; }
        public IEvent<IPriceTransformationChangedListener> PriceTransformationChangedEvent => _priceTransformationChangedEvent;
        public IValueSource<int> ScalePrecisionValueSource { get; }

        public IYTransformation YTransformation
        {
            get => _yTransformation;
            set
            {
                // Every assignment notifies, even when the new transformation equals the old one.
                // Price listeners are told first, then YTransformationChanged.
                _yTransformation = value;
                _priceTransformationChangedEvent.ForEachListener(l => l.OnYTransformationChanged());
                YTransformationChanged?.Invoke();
            }
        }

        public event Action YTransformationChanged;
    }
}
