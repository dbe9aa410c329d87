using System.Collections;
using System.ComponentModel;

namespace Mobile.ViewModels.Chart.Panels.Indicators
{
    /// <summary>The panel of an indicator drawn under the price panel (RSI, MACD...).</summary>
    public interface IIndicatorPanelViewModel : IPanelViewModel
    {
    }

    /// <summary>The lines of the indicators a panel draws; the items are the indicator family's line view models.</summary>
    public interface IIndicatorLineCollectionViewModel : INotifyPropertyChanged
    {
        IEnumerable IndicatorLines { get; }
    }
}
