using System.ComponentModel;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.CheckBoxTree;

namespace Mobile.ViewModels.Apps.Blotter.Filter
{
    /// <summary>A settings screen of the blotter filter: one group of rows, shown once loaded.</summary>
    public interface IBlotterFilterSettingsViewModel : INavigatableViewModel, INotifyPropertyChanged
    {
        ICheckBoxTreeGroupViewModel AllItemsGroupViewModel { get; }

        bool IsLoading { get; }
    }
}
