using Common.Domain.Application.Events;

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
    }
}
