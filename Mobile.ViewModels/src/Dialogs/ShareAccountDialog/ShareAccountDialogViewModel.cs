/*
 * Runs the two-step share-access dialog. Typing a non-blank e-mail or id enables the step switch.
 * Switching steps changes Description to show the partner and enables Share. Share closes the
 * dialog first and then runs the caller's sharing callback with the trimmed input. Step changes
 * are pushed to bindings by raising Description and refreshing the share command.
 */
using System;
using System.Threading.Tasks;
using Core.Binding.Core;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Dialogs.ShareAccountDialog
{
    public interface IShareAccountDialogViewModel : IDialogViewModel
    {
        string Title { get; }
        string Description { get; }
        string EmailOrId { get; set; }
        bool IsNextStep { get; }
        IMobileCommand SwitchToNextStepCommand { get; }
        IMobileCommand ShareCommand { get; }
        IMobileCommand CancelCommand { get; }
    }

    /// <summary>
    /// Shares a trading account in two steps: the partner's e-mail or id, then a confirmation that
    /// names the partner; Share runs the sharing request and closes the dialog.
    /// </summary>
    public sealed class ShareAccountDialogViewModel : NotifyPropertyChangedBase, IShareAccountDialogViewModel
    {
        private readonly string _accountTitle;
        /// <summary>
        /// The caller's sharing request. It receives the trimmed e-mail or id and is awaited only
        /// after the dialog has closed.
        /// </summary>
        private readonly Func<string, Task> _share;
        private readonly INavigationService _navigationService;
        private readonly MobileCommand _switchToNextStepCommand;
        private string _emailOrId;
        private bool _isNextStep;

        public ShareAccountDialogViewModel(string accountTitle, Func<string, Task> share, INavigationService navigationService)
        {
            _accountTitle = accountTitle;
            _share = share;
            _navigationService = navigationService;
            // Enabled only once the input contains non-whitespace. The shown code only ever sets
            // IsNextStep to true.
            _switchToNextStepCommand = new MobileCommand(() => IsNextStep = true, () => !string.IsNullOrWhiteSpace(EmailOrId));
            // Share stays disabled until the second step is reached.
            ShareCommand = new MobileCommand(Share, () => IsNextStep);
            CancelCommand = new MobileCommand(_navigationService.GoBack);
        }

        public string AnalyticScreenId => "ShareAccountDialog";

        public string Title => MobileStrings.SharedAccess_ShareAccess;

        public string Description => IsNextStep ? $"{_accountTitle} → {EmailOrId?.Trim()}" : _accountTitle;

        public string EmailOrId
        {
            get => _emailOrId;
            set
            {
                if (SetProperty(ref _emailOrId, value))
                    _switchToNextStepCommand.RaiseCanExecuteChanged();
            }
        }

        public bool IsNextStep
        {
            get => _isNextStep;
            private set
            {
                // No notification is sent when the value does not change. Otherwise Description
                // depends on the step, so it is raised here, and the share command is
                // re-evaluated.
                if (!SetProperty(ref _isNextStep, value))
                    return;
                RaisePropertyChanged(nameof(Description));
                ((MobileCommand)ShareCommand).RaiseCanExecuteChanged();
            }
        }

        public IMobileCommand SwitchToNextStepCommand => _switchToNextStepCommand;
        public IMobileCommand ShareCommand { get; }
        public IMobileCommand CancelCommand { get; }

        private async void Share()
        {
            // The dialog closes before the request starts, so the request's outcome is not
            // reported by this dialog.
            _navigationService.GoBack();
            await _share(EmailOrId.Trim());
        }
    }
}
