/*
 * Builds the three commands of the dialog offered when the user has no trading accounts. The live
 * and demo commands close the dialog and then open their URL, in the external or the in-app
 * browser depending on the constructor flag. The change-id command closes the dialog and then
 * signs the user out. One class serves both dialog interfaces.
 */
using Common.Domain.Connection;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Dialogs.CreateFirstAccountInBrowserDialog
{
    public interface ICreateFirstAccountInBrowserDialogViewModel : IDialogViewModel
    {
        IMobileCommand OpenLiveAccountCommand { get; }
        IMobileCommand OpenDemoAccountCommand { get; }
        IMobileCommand ChangeCTraderIdCommand { get; }
    }

    public interface ICreateFirstAccountInExternalBrowserDialogFragmentViewModel : IDialogViewModel
    {
        IMobileCommand OpenLiveAccountCommand { get; }
        IMobileCommand OpenDemoAccountCommand { get; }
        IMobileCommand ChangeMiriNexIdCommand { get; }
    }

    /// <summary>
    /// Offered to a hub user without trading accounts: open a live or demo account on the broker's
    /// site (in the app's browser, or outside it for the external variant), or sign in with another
    /// hub id (signs out).
    /// </summary>
    public class CreateFirstAccountInBrowserDialogViewModel : NotifyPropertyChangedBase, ICreateFirstAccountInBrowserDialogViewModel,
        ICreateFirstAccountInExternalBrowserDialogFragmentViewModel
    {
        public CreateFirstAccountInBrowserDialogViewModel(string liveAccountUrl, string demoAccountUrl, bool useExternalBrowser,
            IBrowserService browserService, IConnectionManager connectionManager, INavigationService navigationService)
        {
            // Shared by the live and demo commands, so both close the dialog in the same way
            // before any browser opens.
            void Open(string url)
            {
                navigationService.GoBack();
                if (useExternalBrowser)
                    browserService.OpenExternalBrowser(url);
                else
                    browserService.OpenInternalBrowser(url);
            }

            // A null or empty URL makes the command's can-execute false, so that button stays
            // disabled.
            OpenLiveAccountCommand = new MobileCommand(() => Open(liveAccountUrl), () => !string.IsNullOrEmpty(liveAccountUrl));
            OpenDemoAccountCommand = new MobileCommand(() => Open(demoAccountUrl), () => !string.IsNullOrEmpty(demoAccountUrl));
            // Closes the dialog before signing out, with DisconnectReason.Manually as the reason.
            ChangeCTraderIdCommand = new MobileCommand(() =>
            {
                navigationService.GoBack();
                connectionManager.LogOutFromCId(DisconnectReason.Manually);
            });
        }

        public string AnalyticScreenId => "CreateFirstAccountInBrowserDialog";
        public IMobileCommand OpenLiveAccountCommand { get; }
        public IMobileCommand OpenDemoAccountCommand { get; }
        public IMobileCommand ChangeCTraderIdCommand { get; }
        /// <summary>
        /// Both interfaces expose the same command instance, so the two members always do the same
        /// thing.
        /// </summary>
        public IMobileCommand ChangeMiriNexIdCommand => ChangeCTraderIdCommand;
    }
}
