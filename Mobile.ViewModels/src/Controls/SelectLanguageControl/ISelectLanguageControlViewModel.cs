using System.ComponentModel;
using Core.Binding.Core;

namespace Mobile.ViewModels.Controls.SelectLanguageControl
{
    /// <summary>
    /// The language picker on the sign-in screens: the current language and a command that opens
    /// the language dialog.
    /// </summary>
    public interface ISelectLanguageControlViewModel : INotifyPropertyChanged
    {
        string SelectedLanguage { get; }
        string SelectedCultureName { get; }
        IMobileCommand ShowSelectLanguageDialogCommand { get; }
    }
}
