using Common.Domain.Application.Configuration;
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Browser;

namespace Mobile.ViewModels.Accounts
{
    public interface IManageProfileViewModel : INavigatableViewModel, System.ComponentModel.INotifyPropertyChanged
    {
        IMobileCommand ManageCtidCommand { get; }
        IMobileCommand ManageCredentialsCommand { get; }
        IMobileCommand ManageSessionsCommand { get; }
        IMobileCommand DeleteAccountCommand { get; }
        IMobileCommand NotificationsCommand { get; }
    }

    /// <summary>The hub's profile pages that the profile screen links to (an empty link hides nothing but disables its item).</summary>
    public sealed class ManageProfileLinks
    {
        public string ProfileUrl { get; set; }
        public string CredentialsUrl { get; set; }
        public string SessionsUrl { get; set; }
        public string DeleteAccountUrl { get; set; }
        public string NotificationsUrl { get; set; }
    }

    /// <summary>
    /// The hub profile screen: each item opens the hub's page for it in the app's browser. The
    /// credentials item is there only for users who sign in with a password.
    /// </summary>
    [Export(typeof(IManageProfileViewModel), InstanceKind.PerDependency)]
    public sealed class ManageProfileViewModel : NotifyPropertyChangedBase, IManageProfileViewModel
    {
        /// <summary>The identity site's pages (the build's SSOUrl); the paths are this build's choice.</summary>
        public ManageProfileViewModel(IBuildConfiguration buildConfiguration, IBrowserService browserService)
            : this(new ManageProfileLinks
            {
                ProfileUrl = buildConfiguration.SSOUrl + "/profile",
                CredentialsUrl = buildConfiguration.SSOUrl + "/credentials",
                SessionsUrl = buildConfiguration.SSOUrl + "/sessions",
                DeleteAccountUrl = buildConfiguration.SSOUrl + "/delete",
                NotificationsUrl = buildConfiguration.SSOUrl + "/notifications"
            }, true, browserService)
        {
        }

        internal ManageProfileViewModel(ManageProfileLinks links, bool hasPassword, IBrowserService browserService)
        {
            MobileCommand Open(string url, bool allowed = true) =>
                new MobileCommand(() => browserService.OpenInternalBrowser(url), () => allowed && !string.IsNullOrEmpty(url));

            ManageCtidCommand = Open(links.ProfileUrl);
            ManageCredentialsCommand = Open(links.CredentialsUrl, hasPassword);
            ManageSessionsCommand = Open(links.SessionsUrl);
            DeleteAccountCommand = Open(links.DeleteAccountUrl);
            NotificationsCommand = Open(links.NotificationsUrl);
        }

        public string AnalyticScreenId => "ManageProfile";
        public IMobileCommand ManageCtidCommand { get; }
        public IMobileCommand ManageCredentialsCommand { get; }
        public IMobileCommand ManageSessionsCommand { get; }
        public IMobileCommand DeleteAccountCommand { get; }
        public IMobileCommand NotificationsCommand { get; }
    }
}
