using Common.Domain.Application.Events;
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Chart.Context
{
    /// <summary>
    /// What the views of one chart panel share: its chart, its current price-to-pixel mapping and the event that tells of its changes.
    /// </summary>
    public interface IPanelContext
    {
        string PanelId { get; }

        IChartContext ChartContext { get; }

        IYTransformation YTransformation { get; set; }

        IEvent<IPriceTransformationChangedListener> PriceTransformationChangedEvent { get; }

        /// <summary>The number of decimals the panel's prices are shown with.</summary>
        IValueSource<int> ScalePrecisionValueSource { get; }
    }
}
