/*
 * Builds the copy app's tabbed page from three tabs, passed to the base class in the order
 * strategies, favourites, investments. It also exposes a help command and two visibility flags.
 * Neither flag is stored; both are computed on every read from injected services. Views learn of
 * changes only through the two subscriptions made in the constructor: broker configuration changes
 * refresh the help button and its command, and invalidation of the linked account refreshes the
 * shared-account message.
 */
using System;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.Connection;
using Common.Domain.Parameters;
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.ViewModels.Accounts;
using Mobile.ViewModels.Apps.CopyApp.Copying;
using Mobile.ViewModels.Apps.CopyApp.Help;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List;
using Mobile.ViewModels.Apps.TradeApp;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.CopyApp
{
    public interface ICopyAppViewModel : ITabbedPageViewModel
    {
        IMobileCommand ShowHelpCommand { get; }
        bool IsCopyHelpButtonVisible { get; }
        bool ShowNotAvailableForSharedAccounts { get; }
    }

    /// <summary>
    /// The copy app: strategies, favourite strategies and the user's investments as tabs, and the
    /// help button when the broker enables it. Over a trading account that another user shares with
    /// the user, a message says that copying is not available.
    /// </summary>
    [Export(typeof(ICopyAppViewModel))]
    public sealed class CopyAppViewModel : TabbedPageViewModelBase, ICopyAppViewModel
    {
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly ICurrentLinkedAccountProvider _linkedAccountProvider;
        private readonly ICIdLoggedInUserService _loggedInUserService;

        public CopyAppViewModel(IFilteredStrategyProvidersTabViewModel strategyProviders, IFavoriteStrategyProvidersTabViewModel favorites,
            ICopyingTabViewModel copying, IBrokerConfigurationRepository brokerConfigurationRepository, INavigationService navigationService,
            ICurrentLinkedAccountProvider linkedAccountProvider, ICIdLoggedInUserService loggedInUserService)
            : base(new ITabViewModel[] { strategyProviders, favorites, copying })
        {
            _brokerConfigurationRepository = brokerConfigurationRepository;
            _linkedAccountProvider = linkedAccountProvider;
            _loggedInUserService = loggedInUserService;
            // The flag reads the linked account on demand, so raising PropertyChanged here is the
            // only way bound views re-read it after the account changes.
            _linkedAccountProvider.CurrentLinkedAccount.Invalidated += () => RaisePropertyChanged(nameof(ShowNotAvailableForSharedAccounts));
            // A new CopyHelpViewModel is built on each run. The command can run only while
            // IsCopyHelpButtonVisible is true, so it follows the broker setting.
            ShowHelpCommand = new MobileCommand(() => navigationService.Navigate(new CopyHelpViewModel(brokerConfigurationRepository)), () => IsCopyHelpButtonVisible);
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged += OnBrokerConfigurationChanged;
        }

        public override string AnalyticScreenId => "Copy";
        public IMobileCommand ShowHelpCommand { get; }
        /// <summary>
        /// Until a broker configuration is loaded (null), the help button stays hidden.
        /// </summary>
        public bool IsCopyHelpButtonVisible => _brokerConfigurationRepository.CurrentBrokerConfiguration?.IsCopyHelpButtonEnabled ?? false;
        /// <summary>
        /// False when there is no current linked account. Otherwise IsSharedWithMe decides, given
        /// the logged-in user's nickname, which is null when no user is logged in.
        /// </summary>
        public bool ShowNotAvailableForSharedAccounts => _linkedAccountProvider.CurrentLinkedAccount.Value is { } account
            && AccountSharingStatusGroupViewModel.IsSharedWithMe(account, _loggedInUserService.LoggedInUser?.Nickname);

        /// <summary>
        /// Both the visibility flag and the command's can-execute state depend on the
        /// configuration, so both must be refreshed. ShowHelpCommand is always created as a
        /// MobileCommand, so the cast holds.
        /// </summary>
        private void OnBrokerConfigurationChanged()
        {
            RaisePropertyChanged(nameof(IsCopyHelpButtonVisible));
            ((MobileCommand)ShowHelpCommand).RaiseCanExecuteChanged();
        }
    }
}
