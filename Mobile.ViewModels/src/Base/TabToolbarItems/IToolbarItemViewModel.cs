using System.ComponentModel;
using Core.Binding.Core;

namespace Mobile.ViewModels.Base.TabToolbarItems
{
    /// <summary>
    /// An item of a tab's toolbar: its kind (icon), title, whether it shows, and what a tap runs.
    /// </summary>
    public interface IToolbarItemViewModel : INotifyPropertyChanged
    {
        TabToolbarItemKind Kind { get; }

        string Title { get; }

        bool IsVisible { get; }

        IMobileCommand Command { get; }
    }
}
