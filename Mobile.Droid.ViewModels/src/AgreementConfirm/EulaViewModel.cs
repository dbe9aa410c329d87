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
    /// the caller gives) in the app's browser, "acknowledge" closes the dialog.
    /// </summary>
    public class EulaViewModel : NotifyPropertyChangedBase, IEulaViewModel
    {
        public EulaViewModel(string eulaUrl, IBrowserService browserService, INavigationService navigationService)
        {
            AcknowledgeAndContinueCommand = new MobileCommand(navigationService.GoBack);
            MoreDetailsCommand = new MobileCommand(() => browserService.OpenInternalBrowser(eulaUrl), () => !string.IsNullOrEmpty(eulaUrl));
        }

        public string AnalyticScreenId => "Eula";
        public IMobileCommand AcknowledgeAndContinueCommand { get; }
        public IMobileCommand MoreDetailsCommand { get; }
    }
}
