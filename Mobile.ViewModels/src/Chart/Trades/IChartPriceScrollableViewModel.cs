using System.ComponentModel;

namespace Mobile.ViewModels.Chart
{
    /// <summary>A label on the price panel at a price that the user can drag (a position, an order, an alert).</summary>
    public interface IChartPriceScrollableViewModel : INotifyPropertyChanged
    {
        double Price { get; }
    }
}
