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

        ProtectionViewModelState State { get; }

        ProtectionColor ProtectionColor { get; }

        double? ProtectionPrice { get; }

        double EntryPrice { get; }

        /// <summary>1 when the protection lies above the entry for a profit, -1 below.</summary>
        int DirectionCoefficient { get; }

        Context.IPanelContext PanelContext { get; }

        Colors.IChartColorsViewModel ColorsViewModel { get; }

        Protection.IChartProtectionDetailsViewModel ProtectionDetails { get; }
    }
}
