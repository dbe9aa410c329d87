/*
 * Shows whether the signed-in hub user's email is confirmed and lets the user ask for the
 * confirmation link again. The command is disabled while a request runs, after a request succeeds,
 * and once the email is confirmed. The profile's update event refreshes every bound property, so a
 * confirmation made elsewhere shows without a reload.
 */
using System.ComponentModel;
using Common.Domain.Connection;
using Common.Domain.Connection.ConnectionTasks;
using Core.Binding.Core;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Accounts.EmailConfirmation
{
    public interface IEmailConfirmationViewModel : INotifyPropertyChanged
    {
        string InformationText { get; }
        bool IsEmailConfirmed { get; }
        string SendConfirmationLinkButtonTitle { get; }
        IMobileCommand SendConfirmationLinkCommand { get; }
        string ErrorMessage { get; }
    }

    /// <summary>
    /// Whether the hub user's email is confirmed, and a command that asks the hub to send the
    /// confirmation link again (once per screen: after a success the button says it was sent).
    /// </summary>
    [Export(typeof(IEmailConfirmationViewModel), InstanceKind.PerDependency)]
    public sealed class EmailConfirmationViewModel : NotifyPropertyChangedBase, IEmailConfirmationViewModel
    {
        private readonly ICIdLoggedInUserService _user;
        private readonly ICIdCommunicator _communicator;
        private bool _isSending;
        private bool _isSent;
        private string _errorMessage;

        public EmailConfirmationViewModel(ICIdLoggedInUserService user, ICIdCommunicator communicator)
        {
            _user = user;
            _communicator = communicator;
            // CanExecute is read again only when RaiseCanExecuteChanged is called. Send raises it
            // before and after the request, while a profile update raises only PropertyChanged.
            SendConfirmationLinkCommand = new MobileCommand(Send, () => !_isSending && !_isSent && !IsEmailConfirmed);
            // An empty property name tells bindings that every property may have changed.
            _user.ProfileUpdated += () => RaisePropertyChanged(string.Empty);
        }

        public bool IsEmailConfirmed => _user.LoggedInUser?.IsEmailConfirmed == true;

        /// <summary>
        /// With no user signed in, the null email concatenates as empty text.
        /// </summary>
        public string InformationText => "Confirm your email " + _user.LoggedInUser?.Email + " to receive notifications by email.";

        public string SendConfirmationLinkButtonTitle => _isSent ? "Confirmation link sent" : "Send confirmation link";

        public IMobileCommand SendConfirmationLinkCommand { get; }

        public string ErrorMessage
        {
            get => _errorMessage;
            private set => SetProperty(ref _errorMessage, value);
        }

        private async void Send()
        {
            // The flag is set and announced before the await, so a second tap during the request
            // finds the command disabled.
            _isSending = true;
            ((MobileCommand)SendConfirmationLinkCommand).RaiseCanExecuteChanged();
            var result = await _communicator.SendRequestAsTask<ProtoCIDSendConfirmationEmailRes>(new ProtoCIDSendConfirmationEmailReq(), PublicCancellationToken.None);
            _isSending = false;
            // On failure _isSent stays false, so the button is enabled again for a retry and
            // ErrorMessage shows the hub's reason; a success clears it.
            _isSent = result.Succeed;
            ErrorMessage = result.Succeed ? null : result.Error?.Description;
            RaisePropertyChanged(nameof(SendConfirmationLinkButtonTitle));
            ((MobileCommand)SendConfirmationLinkCommand).RaiseCanExecuteChanged();
        }
    }
}
