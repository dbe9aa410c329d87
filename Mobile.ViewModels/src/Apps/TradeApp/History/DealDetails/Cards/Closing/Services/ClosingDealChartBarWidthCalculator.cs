using Core.Container.Attributes;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing.Services
{
    /// <summary>The room each trend bar of the closing-deal chart gets: all bars fit the chart's width.</summary>
    public interface IClosingDealChartBarWidthCalculator
    {
        float Calculate(float width, int trendBarsCount);
    }

    [Export(typeof(IClosingDealChartBarWidthCalculator))]
    public sealed class ClosingDealChartBarWidthCalculator : IClosingDealChartBarWidthCalculator
    {
        public float Calculate(float width, int trendBarsCount) => trendBarsCount > 0 ? width / trendBarsCount : width;
    }
}
