using System.ComponentModel;
using Core.Binding.Core;

namespace Mobile.ViewModels.Chart.Settings.Period
{
    /// <summary>
    /// One period in a period list: tapping its text applies it to the chart, tapping its star toggles it as a favourite.
    /// </summary>
    public interface IPeriodSelectorItemViewModel : INotifyPropertyChanged
    {
        string Text { get; }
        bool IsSelected { get; }
        bool IsFavorite { get; }
        IMobileCommand ToggleIsFavoriteCommand { get; }
        IMobileCommand ApplyCommand { get; }
    }
}
