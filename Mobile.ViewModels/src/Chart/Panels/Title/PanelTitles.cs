using System.Collections.Generic;
using System.ComponentModel;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart.Panels.Title
{
    /// <summary>One title line at a panel's top: a name (symbol and period, or an indicator) and its current values.</summary>
    public interface IPanelTitleViewModel : INotifyPropertyChanged
    {
        string Title { get; }

        IReadOnlyList<IPanelTitleValueViewModel> Values { get; }

        IChartColorsViewModel ColorsViewModel { get; }
    }

    /// <summary>One value of a title (a price, an indicator line's value).</summary>
    public interface IPanelTitleValueViewModel : INotifyPropertyChanged
    {
        string DisplayValue { get; }

        bool IsVisible { get; }

        Core.Framework.Extension.System.Argb Argb { get; }
    }

    public interface IPanelTitleCollectionViewModel : INotifyPropertyChanged
    {
        IReadOnlyList<IPanelTitleViewModel> Titles { get; }
    }
}
