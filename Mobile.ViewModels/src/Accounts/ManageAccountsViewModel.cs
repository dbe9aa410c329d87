/*
 * Builds the hub account screen from the signed-in user's details and the profile links. The
 * details view model reads the logged-in user on every property access and raises a change of all
 * properties on each profile update. The screen itself holds no state and reuses the commands of a
 * ManageProfileViewModel built with the same links.
 */
using Common.Domain.Connection;
using Core.Binding.Core;
using Mobile.ViewModels.Apps.Menu;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Browser;

namespace Mobile.ViewModels.Accounts
{
    public interface IManageAccountsViewModel : INavigatableViewModel
    {
        ICurrentCIdDetailsViewModel CurrentCIdDetailsViewModel { get; }
        IMobileCommand ManageCtidCommand { get; }
        IMobileCommand ManageCredentialsCommand { get; }
        IMobileCommand ManageSessionsCommand { get; }
    }

    /// <summary>
    /// The signed-in hub user: the name (the nickname, else the email), the user's id and, as the
    /// menu head's text, the email; follows profile updates.
    /// </summary>
    public sealed class CurrentCIdDetailsViewModel : NotifyPropertyChangedBase, ICurrentCIdDetailsViewModel
    {
        private readonly ICIdLoggedInUserService _user;

        public CurrentCIdDetailsViewModel(ICIdLoggedInUserService user)
        {
            _user = user;
            _user.ProfileUpdated += () => RaisePropertyChanged(string.Empty);
        }

        /// <summary>
        /// If the nickname is null or empty, the email is shown instead; with no user signed in,
        /// both branches yield null.
        /// </summary>
        public string UserName => string.IsNullOrEmpty(_user.LoggedInUser?.Nickname) ? _user.LoggedInUser?.Email : _user.LoggedInUser.Nickname;

        /// <summary>
        /// The invariant culture keeps the digits free of culture-specific formatting.
        /// </summary>
        public string CTraderId => _user.LoggedInUser?.UserId.ToString(System.Globalization.CultureInfo.InvariantCulture);

        public string NavigationHeaderText => _user.LoggedInUser?.Email;
    }

    /// <summary>The hub account screen: the user's name and the hub pages for the profile, credentials and sessions.</summary>
    public sealed class ManageAccountsViewModel : NotifyPropertyChangedBase, IManageAccountsViewModel
    {
        public ManageAccountsViewModel(ManageProfileLinks links, bool hasPassword, IBrowserService browserService, ICIdLoggedInUserService user)
        {
            // This profile view model serves only as the source of the three commands below and is
            // not kept.
            var profile = new ManageProfileViewModel(links, hasPassword, browserService);
            CurrentCIdDetailsViewModel = new CurrentCIdDetailsViewModel(user);
            ManageCtidCommand = profile.ManageCtidCommand;
            ManageCredentialsCommand = profile.ManageCredentialsCommand;
            ManageSessionsCommand = profile.ManageSessionsCommand;
        }

        /// <summary>
        /// Fixed id under which this screen is reported to analytics.
        /// </summary>
        public string AnalyticScreenId => "ManageAccounts";
        public ICurrentCIdDetailsViewModel CurrentCIdDetailsViewModel { get; }
        public IMobileCommand ManageCtidCommand { get; }
        public IMobileCommand ManageCredentialsCommand { get; }
        public IMobileCommand ManageSessionsCommand { get; }
    }
}
