using System.Collections.Generic;
using Core.Binding.Core;
using Mobile.ViewModels.Dialogs.Base;

namespace Mobile.ViewModels.Dialogs.SelectLanguageDialog
{
    /// <summary>
    /// The list of the app's languages; picking one applies it and closes the dialog.
    /// </summary>
    public interface ISelectLanguageDialogViewModel : IDialogViewModel
    {
        IReadOnlyList<SelectLanguageItemViewModel> Languages { get; }
        IMobileCommand CancelCommand { get; }
    }
}
