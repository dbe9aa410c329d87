using Common.Domain.CId.Agreements;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Droid.ViewModels.AgreementConfirm
{
    public interface IEulaViewModel : IDialogViewModel
    {
        IMobileCommand AcknowledgeAndContinueCommand { get; }
        IMobileCommand MoreDetailsCommand { get; }
    }

    /// <summary>
    /// Tells that the end user licence agreement has changed: "more details" opens the agreement (at the address
    /// the caller gives) in the app's browser, "acknowledge" tells the identity hub and closes the dialog once it took it.
    /// </summary>
    public class EulaViewModel : NotifyPropertyChangedBase, IEulaViewModel
    {
        private bool _isSending;

        public EulaViewModel(string eulaUrl, IBrowserService browserService, INavigationService navigationService, IEulaConfirmationService confirmationService)
        {
            MobileCommand acknowledge = null;
            acknowledge = new MobileCommand(async () =>
            {
                _isSending = true;
                acknowledge.RaiseCanExecuteChanged();
                var confirmed = await confirmationService.ConfirmAsync();
                _isSending = false;
                acknowledge.RaiseCanExecuteChanged();
                if (confirmed)
                    navigationService.GoBack();
            }, () => !_isSending);
            AcknowledgeAndContinueCommand = acknowledge;
            MoreDetailsCommand = new MobileCommand(() => browserService.OpenInternalBrowser(eulaUrl), () => !string.IsNullOrEmpty(eulaUrl));
        }

        public string AnalyticScreenId => "Eula";
        public IMobileCommand AcknowledgeAndContinueCommand { get; }
        public IMobileCommand MoreDetailsCommand { get; }
    }
}
