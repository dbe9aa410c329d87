using Mobile.ViewModels.Base.MvcAbstractions;

namespace Mobile.ViewModels.Chart.Trades
{
    /// <summary>
    /// A protection (stop loss / take profit) of a trade shown on the chart.
    /// </summary>
    public interface IChartProtectionViewModel : IBoundsViewModel
    {
        /// <summary>The price the protection label is dragged to, before it is applied.</summary>
        void SetDirtyPrice(double price);
    }
}
