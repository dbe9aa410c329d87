using System.ComponentModel;
using Common.Domain.ChartFrames;

namespace Mobile.ViewModels.Chart
{
    /// <summary>
    /// The period (time frame, ticks, Renko, range or Heikin-Ashi) a chart shows; the chart and its buttons follow it.
    /// </summary>
    public interface IChartFramePeriodViewModel : INotifyPropertyChanged
    {
        ChartFramePeriod ChartFramePeriod { get; set; }
    }
}
