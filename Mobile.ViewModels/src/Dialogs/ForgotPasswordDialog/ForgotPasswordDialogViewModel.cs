/*
 * Holds the state of the forgot-password dialog. It keeps the e-mail the user enters and turns the
 * submit command off when the e-mail is blank or a request is still running. It sends a trimmed
 * reset request and reports the result through navigation or the Description text. One
 * MobileCommand instance is kept as a field so its can-execute can be raised again whenever Email
 * or the sending flag changes.
 */
using System;
using Common.Domain.CId.Authentication;
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Dialogs.ForgotPasswordDialog
{
    public interface IForgotPasswordDialogViewModel : IDialogViewModel
    {
        string Email { get; set; }
        string Description { get; }
        bool InputTextFocused { get; }
        IMobileCommand SubmitCommand { get; }
        IMobileCommand CancelCommand { get; }
    }

    /// <summary>
    /// Asks the hub for a password reset e-mail; on success the dialog closes, on failure the hub's
    /// message replaces the description.
    /// </summary>
    [Export(typeof(IForgotPasswordDialogViewModel), InstanceKind.PerDependency)]
    public sealed class ForgotPasswordDialogViewModel : NotifyPropertyChangedBase, IForgotPasswordDialogViewModel
    {
        private readonly ICIdPasswordResetService _passwordResetService;
        private readonly INavigationService _navigationService;
        private readonly MobileCommand _submitCommand;
        private string _email;
        /// <summary>
        /// The default text shown until a failed request replaces it.
        /// </summary>
        private string _description = MobileStrings.ElronexResetPasswordView_TheResetLinkWillBeSentShortly;
        /// <summary>
        /// Set for the whole duration of a request, so the command's can-execute stays false and a
        /// second tap cannot start a second reset.
        /// </summary>
        private bool _isSending;

        public ForgotPasswordDialogViewModel(string email, ICIdPasswordResetService passwordResetService, INavigationService navigationService)
        {
            _passwordResetService = passwordResetService;
            _navigationService = navigationService;
            _email = email != null && email.Contains("@") ? email.Trim() : string.Empty;
            _submitCommand = new MobileCommand(Submit, () => !_isSending && !string.IsNullOrWhiteSpace(Email));
            CancelCommand = new MobileCommand(_navigationService.GoBack);
        }

        public string AnalyticScreenId => "ForgotPasswordDialog";

        public string Email
        {
            get => _email;
            set
            {
                // SetProperty returns true only on a real change, and only then is the submit
                // command's enabled state checked again.
                if (SetProperty(ref _email, value))
                    _submitCommand.RaiseCanExecuteChanged();
            }
        }

        public string Description
        {
            get => _description;
            private set => SetProperty(ref _description, value);
        }

        /// <summary>The field takes focus (and the keyboard opens) only while it is empty.</summary>
        public bool InputTextFocused => string.IsNullOrEmpty(_email);

        public IMobileCommand SubmitCommand => _submitCommand;
        public IMobileCommand CancelCommand { get; }

        /// <summary>
        /// The flag is set and the command refreshed before the await, so the button is disabled
        /// while the request is in flight. The finally block re-enables it on success, on failure
        /// and if the call throws.
        /// </summary>
        private async void Submit()
        {
            _isSending = true;
            _submitCommand.RaiseCanExecuteChanged();
            try
            {
                var result = await _passwordResetService.ResetPassword(Email.Trim());
                // On success the dialog closes. Otherwise Description becomes the error's text, or
                // null if the result carries no error object.
                if (result.Succeed)
                    _navigationService.GoBack();
                else
                    Description = result.Error?.Description;
            }
            finally
            {
                _isSending = false;
                _submitCommand.RaiseCanExecuteChanged();
            }
        }
    }
}
