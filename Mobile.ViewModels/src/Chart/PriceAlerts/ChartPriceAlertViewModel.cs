using System;
using Common.Domain.Symbols;
using Common.Domain.CId.EmailAlerts.PriceAlerts;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Geometry;

namespace Mobile.ViewModels.Chart.PriceAlerts
{
    public interface IChartPriceAlertViewModel : IBoundsViewModel
    {
        double Price { get; }
        ConditionType ConditionType { get; }
        QuoteType QuoteType { get; }
        bool IsExpanded { get; }
        IPanelContext PanelContext { get; }
    }

    /// <summary>
    /// A price alert drawn on the chart at its price: a line and a label that shows its condition when expanded. It follows
    /// the alert's changes (on the UI thread); while it is being moved it stands at the price it is moved to. The expanded
    /// (picked) label is dragged by its grip along the price axis, in the panel's digits, and let go it is handed on to be saved.
    /// </summary>
    public sealed class ChartPriceAlertViewModel : NotifyPropertyChangedBase, IChartPriceAlertViewModel, IChartPriceScrollableViewModel,
        Controllers.IChartDraggableViewModel, IDisposable
    {
        private const float TouchSlop = 24;
        private readonly IUIThreadDispatcher _uiThread;
        private readonly Action<ChartPriceAlertViewModel> _dropped;
        private bool _isExpanded;
        private decimal? _movedPrice;

        public ChartPriceAlertViewModel(IPriceAlert alert, IPanelContext panelContext, IUIThreadDispatcher uiThread = null, Action<ChartPriceAlertViewModel> dropped = null)
        {
            Alert = alert;
            PanelContext = panelContext;
            _uiThread = uiThread;
            _dropped = dropped;
            if (_uiThread != null)
                Alert.Updated += OnUpdated;
        }

        public IPriceAlert Alert { get; }
        public double Price => (double)(_movedPrice ?? Alert.Price);
        public ConditionType ConditionType => Alert.ConditionType;
        public QuoteType QuoteType => Alert.QuoteType;
        public IPanelContext PanelContext { get; }

        /// <summary>Where the label is drawn, as the view last laid it out.</summary>
        public Bounds Bounds { get; set; }

        public bool IsExpanded
        {
            get => _isExpanded;
            set => SetProperty(ref _isExpanded, value);
        }

        /// <summary>Draws the alert at another price until it is saved (null: back at its own).</summary>
        public void MoveTo(decimal? price)
        {
            _movedPrice = price;
            RaisePropertyChanged(nameof(Price));
        }

        /// <summary>The label's drawn bounds, else its line within a finger's width, while it is expanded.</summary>
        public bool IsPartAt(Common.Domain.Geometry.PixelCoordinates pixel) => IsExpanded && (Bounds is { Width: > 0 } b
            ? pixel.X >= b.Left - TouchSlop && pixel.X <= b.Right + TouchSlop && pixel.Y >= b.Top - TouchSlop && pixel.Y <= b.Bottom + TouchSlop
            : Math.Abs(PanelContext.YTransformation.GetPixelByPrice(Price) - pixel.Y) <= TouchSlop);

        public bool StartDrag(Common.Domain.Geometry.PixelCoordinates pixel) => IsPartAt(pixel);

        public void DragTo(double price) => MoveTo(Math.Round((decimal)price, PanelContext.ScalePrecisionValueSource.Value));

        public void Drop() => _dropped?.Invoke(this);

        public void CancelDrag() => MoveTo(null);

        private void OnUpdated() => _uiThread.ExecuteAsync(() =>
        {
            MoveTo(null);
            RaisePropertyChanged(nameof(ConditionType));
            RaisePropertyChanged(nameof(QuoteType));
        });

        public void Dispose()
        {
            if (_uiThread != null)
                Alert.Updated -= OnUpdated;
        }
    }
}
