using Common.Domain.Symbols;
using Common.Domain.CId.EmailAlerts.PriceAlerts;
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

    /// <summary>A price alert drawn on the chart at its price: a line and a label that shows its condition when expanded.</summary>
    public sealed class ChartPriceAlertViewModel : NotifyPropertyChangedBase, IChartPriceAlertViewModel
    {
        private bool _isExpanded;

        public ChartPriceAlertViewModel(IPriceAlert alert, IPanelContext panelContext)
        {
            Alert = alert;
            PanelContext = panelContext;
        }

        public IPriceAlert Alert { get; }
        public double Price => (double)Alert.Price;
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
    }
}
