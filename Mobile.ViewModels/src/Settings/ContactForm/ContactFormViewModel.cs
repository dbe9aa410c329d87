/*
 * Backs the contact form. Three bound fields decide whether Send is possible. Send passes the
 * trimmed e-mail and the comment to the given callback and goes back only when the callback
 * reports success. A second command opens the privacy policy in the internal browser.
 */
using System;
using System.Threading.Tasks;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Settings.ContactForm
{
    /// <summary>
    /// The contact form: e-mail, comment and the data consent; Send is possible only with all three
    /// and closes the form once the message is sent.
    /// </summary>
    public sealed class ContactFormViewModel : NotifyPropertyChangedBase, INavigatableViewModel
    {
        private readonly MobileCommand _sendCommand;
        private string _email;
        private string _comment;
        private bool _consent;

        public ContactFormViewModel(Func<string, string, Task<bool>> send, string privacyPolicyUrl, IBrowserService browserService,
            INavigationService navigationService)
        {
            _sendCommand = new MobileCommand(async () =>
            {
                // The e-mail is trimmed and the comment is sent as typed; when send returns false,
                // the form stays open with its input.
                if (await send(Email.Trim(), Comment))
                    navigationService.GoBack();
            }, () => Consent && !string.IsNullOrWhiteSpace(Email) && !string.IsNullOrWhiteSpace(Comment));
            OpenPrivacyPolicyCommand = new MobileCommand(() => browserService.OpenInternalBrowser(privacyPolicyUrl));
        }

        public string AnalyticScreenId => "ContactForm";

        public string Email
        {
            get => _email;
            // Each setter re-checks Send only when its value changed, and a field holding only
            // spaces keeps Send off.
            set { if (SetProperty(ref _email, value)) _sendCommand.RaiseCanExecuteChanged(); }
        }

        public string Comment
        {
            get => _comment;
            set { if (SetProperty(ref _comment, value)) _sendCommand.RaiseCanExecuteChanged(); }
        }

        public bool Consent
        {
            get => _consent;
            set { if (SetProperty(ref _consent, value)) _sendCommand.RaiseCanExecuteChanged(); }
        }

        public IMobileCommand SendCommand => _sendCommand;
        public IMobileCommand OpenPrivacyPolicyCommand { get; }
    }
}
