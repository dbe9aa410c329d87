/*
 * Asks the hub to send a password-reset e-mail for the typed address. The command disables itself
 * while the request runs and goes back on success. On failure it shows the hub's message under
 * Email. Editing the address clears that message and re-checks the command.
 */
using Common.Domain.CId.Authentication;
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.CId.Elronex
{
    /// <summary>
    /// The reset-password page: sends the hub's reset e-mail and goes back; a refusal is shown under
    /// the e-mail field.
    /// </summary>
    [Export(typeof(ElronexResetPasswordViewModel), InstanceKind.PerDependency)]
    public sealed class ElronexResetPasswordViewModel : NotifyPropertyChangedBase, INavigatableViewModel, IViewModelWithValidation
    {
        private readonly MobileCommand _resetPasswordCommand;
        private string _email;
        private bool _isSending;

        public ElronexResetPasswordViewModel(string email, ICIdPasswordResetService passwordResetService, INavigationService navigationService)
        {
            _email = email;
            // The lambda reads _resetPasswordCommand only when it runs, after the constructor has
            // assigned the field.
            _resetPasswordCommand = new MobileCommand(async () =>
            {
                // Setting the flag and raising the change before the await disables the button for
                // the whole request.
                _isSending = true;
                _resetPasswordCommand.RaiseCanExecuteChanged();
                var result = await passwordResetService.ResetPassword(Email.Trim());
                _isSending = false;
                _resetPasswordCommand.RaiseCanExecuteChanged();
                // On success the page leaves with no message; on failure a missing error object
                // shows an empty message.
                if (result.Succeed)
                    navigationService.GoBack();
                else
                    Errors[nameof(Email)] = result.Error?.Description ?? string.Empty;
            }, () => !_isSending && !string.IsNullOrWhiteSpace(Email));
        }

        public string AnalyticScreenId => "ElronexResetPassword";

        public ValidationErrors Errors { get; } = new ValidationErrors();

        public string PromptText => MobileStrings.ElronexResetPasswordView_TheResetLinkWillBeSentShortly;

        public string Email
        {
            get => _email;
            set
            {
                // An unchanged value returns here, so the shown error is kept. Any real edit
                // clears it and re-evaluates whether the address is non-blank.
                if (!SetProperty(ref _email, value))
                    return;
                Errors.Clear();
                _resetPasswordCommand.RaiseCanExecuteChanged();
            }
        }

        public IMobileCommand ResetPasswordCommand => _resetPasswordCommand;
    }
}
