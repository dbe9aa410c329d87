using Core.Binding.Core;

namespace Mobile.ViewModels.Dialogs.Base
{
    /// <summary>
    /// The confirmation dialog: title, content, an OK and a Cancel button (each may be hidden).
    /// </summary>
    public interface IConfirmationDialogFragmentViewModelBase : IDialogViewModel
    {
        string Title { get; }
        string Content { get; }
        string OkButtonText { get; }
        string CancelButtonText { get; }
        bool IsOkButtonVisible { get; }
        bool IsCancelButtonVisible { get; }
        IMobileCommand SubmitCommand { get; }
        IMobileCommand CancelCommand { get; }
    }

    /// <summary>The confirmation that only its buttons close.</summary>
    public interface IModalConfirmationDialogFragmentViewModel : IConfirmationDialogFragmentViewModelBase
    {
    }

    /// <summary>The confirmation that a touch outside also closes (as a cancel).</summary>
    public interface IModelessConfirmationDialogFragmentViewModel : IConfirmationDialogFragmentViewModelBase
    {
        IMobileCommand TouchedOutsideCommand { get; }
    }
}
