using System.ComponentModel;
using Core.Binding.Core;

namespace Mobile.ViewModels.Controls.ActionButton
{
    /// <summary>
    /// The main screen's floating action button.
    /// </summary>
    public interface IActionButtonViewModel : INotifyPropertyChanged
    {
        bool IsVisible { get; }

        IMobileCommand Command { get; }

        ActionButtonType? ButtonType { get; }

        string Caption { get; }
    }
}
