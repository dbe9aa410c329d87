using System.ComponentModel;
using Core.Binding.Core;

namespace Mobile.ViewModels.Controls.ActionMenu
{
    /// <summary>An entry of an action menu button's popup: caption, optional subtitle, and what it does.</summary>
    public interface IActionMenuItemViewModel : INotifyPropertyChanged
    {
        string Caption { get; }
        string Subtitle { get; }
        IMobileCommand Command { get; }
    }
}
