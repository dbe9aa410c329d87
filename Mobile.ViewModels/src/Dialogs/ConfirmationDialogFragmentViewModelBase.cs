/*
 * Base and concrete confirmation dialogs that report the user's answer through a task. Callers
 * navigate to the dialog and await Result. Submit, Cancel and, for modeless dialogs, a touch
 * outside all go through Close, which settles the task once and only then pops the dialog. The
 * modal and modeless variants differ in their analytics id and the outside-touch command; the
 * price alert reuses the modeless behavior under its own id.
 */
using System.Threading.Tasks;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Dialogs
{
    /// <summary>
    /// A confirmation shown through navigation: OK completes Result with true, Cancel with false;
    /// either closes the dialog. A button with an empty text is hidden.
    /// </summary>
    public abstract class ConfirmationDialogFragmentViewModelBase : NotifyPropertyChangedBase, IConfirmationDialogFragmentViewModelBase
    {
        private readonly INavigationService _navigationService;
        /// <summary>
        /// One per dialog instance, settled only by the first Close.
        /// </summary>
        private readonly TaskCompletionSource<bool> _result = new TaskCompletionSource<bool>();

        protected ConfirmationDialogFragmentViewModelBase(INavigationService navigationService, string title, string content, string okButtonText, string cancelButtonText)
        {
            _navigationService = navigationService;
            Title = title;
            Content = content;
            OkButtonText = okButtonText;
            CancelButtonText = cancelButtonText;
            // Both buttons stay executable; whichever Close runs first decides the result.
            SubmitCommand = new MobileCommand(() => Close(true));
            CancelCommand = new MobileCommand(() => Close(false));
        }

        public abstract string AnalyticScreenId { get; }
        public string Title { get; }
        public string Content { get; }
        public string OkButtonText { get; }
        public string CancelButtonText { get; }
        public bool IsOkButtonVisible => !string.IsNullOrEmpty(OkButtonText);
        public bool IsCancelButtonVisible => !string.IsNullOrEmpty(CancelButtonText);
        public IMobileCommand SubmitCommand { get; }
        public IMobileCommand CancelCommand { get; }

        /// <summary>True when confirmed, false when cancelled or dismissed.</summary>
        public Task<bool> Result => _result.Task;

        /// <summary>
        /// TrySetResult fails after the first call. A second action, say OK followed by a touch
        /// outside, neither changes the answer nor navigates back twice.
        /// </summary>
        protected void Close(bool confirmed)
        {
            if (_result.TrySetResult(confirmed))
                _navigationService.GoBack();
        }
    }

    public sealed class ModalConfirmationDialogFragmentViewModel : ConfirmationDialogFragmentViewModelBase, IModalConfirmationDialogFragmentViewModel
    {
        public ModalConfirmationDialogFragmentViewModel(INavigationService navigationService, string title, string content, string okButtonText, string cancelButtonText)
            : base(navigationService, title, content, okButtonText, cancelButtonText)
        {
        }

        public override string AnalyticScreenId => "ModalConfirmationDialog";
    }

    public class ModelessConfirmationDialogFragmentViewModel : ConfirmationDialogFragmentViewModelBase, IModelessConfirmationDialogFragmentViewModel
    {
        public ModelessConfirmationDialogFragmentViewModel(INavigationService navigationService, string title, string content, string okButtonText, string cancelButtonText)
            : base(navigationService, title, content, okButtonText, cancelButtonText)
        {
            // A touch outside counts as cancelling, so it completes Result with false.
            TouchedOutsideCommand = new MobileCommand(() => Close(false));
        }

        public override string AnalyticScreenId => "ModelessConfirmationDialog";

        public IMobileCommand TouchedOutsideCommand { get; }
    }

    /// <summary>The modeless confirmation shown when a price alert fires.</summary>
    public sealed class PriceAlertDialogViewModel : ModelessConfirmationDialogFragmentViewModel
    {
        public PriceAlertDialogViewModel(INavigationService navigationService, string title, string content, string okButtonText, string cancelButtonText)
            : base(navigationService, title, content, okButtonText, cancelButtonText)
        {
        }

        public override string AnalyticScreenId => "PriceAlertDialog";
    }
}
