using Common.Domain.Symbols;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts
{
    public interface IChartPriceAlertsViewModel : INavigatableViewModel
    {
        IPriceAlertsListViewModel ListViewModel { get; }
    }

    /// <summary>The price alerts of the chart's symbol, opened from the chart; the same rows and rules as the symbol's tab.</summary>
    public sealed class ChartPriceAlertsViewModel : PriceAlertsTabViewModelBase, IChartPriceAlertsViewModel
    {
        public ChartPriceAlertsViewModel(ISymbol symbol, PriceAlertsTabServices services) : base(services, symbol?.Name)
        {
        }

        public string AnalyticScreenId => "ChartPriceAlerts";
    }
}
