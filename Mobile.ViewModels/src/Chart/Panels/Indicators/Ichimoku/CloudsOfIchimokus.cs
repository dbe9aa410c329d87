using System.Collections;
using System.ComponentModel;

namespace Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku
{
    /// <summary>The clouds of the Ichimoku indicators on the price panel; the items are the indicator family's view models.</summary>
    public interface ICloudsOfIchimokusViewModel : INotifyPropertyChanged
    {
        IEnumerable Collection { get; }
    }
}
