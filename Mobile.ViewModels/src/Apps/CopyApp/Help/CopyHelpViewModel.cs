/*
 * Exposes the current broker's web site and a command that shares that address through the share
 * service. Both read the current broker configuration on every get; with no configuration, the URL
 * is null and the button is hidden.
 */
using Common.Domain.Parameters;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.CopyApp.Help
{
    /// <summary>The copy help page: the broker's site in the inner browser, and "send us a message" unless the broker hides it.</summary>
    public sealed class CopyHelpViewModel : NotifyPropertyChangedBase, INavigatableViewModel
    {
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;

        public CopyHelpViewModel(IBrokerConfigurationRepository brokerConfigurationRepository, ICopyShareService shareService = null)
        {
            _brokerConfigurationRepository = brokerConfigurationRepository;
            // The command can run only while the button is shown and a share service was given;
            // the service parameter is optional and defaults to null.
            SendEmailCommand = new MobileCommand(() => shareService?.Share(Url), () => ShowSendEmail && shareService != null);
        }

        public string AnalyticScreenId => "Copy.Help";
        public string Url => _brokerConfigurationRepository.CurrentBrokerConfiguration?.WebSite;
        public bool ShowSendEmail => !(_brokerConfigurationRepository.CurrentBrokerConfiguration?.HideCopyHelpMessageButton ?? true);
        public IMobileCommand SendEmailCommand { get; }
    }
}
