using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Dialogs.Base
{
    /// <summary>
    /// A view model shown as a dialog fragment on top of the current screen.
    /// </summary>
    public interface IDialogViewModel : INavigatableViewModel, System.ComponentModel.INotifyPropertyChanged
    {
    }
}
