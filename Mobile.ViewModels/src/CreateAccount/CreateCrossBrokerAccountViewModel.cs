/*
 * Drives the screen for opening an account at another broker. The broker list is rebuilt from the
 * configuration repository at construction and on every SetChanged, and the previous choice is
 * kept by name. Choosing a broker builds fresh live and demo forms for it and refreshes every
 * binding. The live and demo flags decide whether the view shows an in-app form or a link to the
 * broker's account creation page.
 */
using System;
using Core.Container.Attributes;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Common.Domain.Parameters;
using Core.Binding.Core;
using Core.BrokerConfiguration;
using Mobile.ViewModels.Accounts.Selector;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.CreateAccount.Demo;
using Mobile.ViewModels.CreateAccount.Live;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.CreateAccount
{
    /// <summary>An entry of the broker selector: a group title, a separator or a broker.</summary>
    public interface IBrokerSelectorViewModel
    {
    }

    public interface IBrokerGroupItemSelectorViewModel : IBrokerSelectorViewModel
    {
        string Title { get; }
    }

    public interface IBrokerSeparatorSelectorViewModel : IBrokerSelectorViewModel
    {
    }

    public interface IBrokerItemSelectorViewModel : IBrokerSelectorViewModel
    {
        string BrokerTitle { get; }
        IBrokerLogoViewModel BrokerLogoViewModel { get; }
        bool IsCopyEnabled { get; }
    }

    public sealed class BrokerGroupItemSelectorViewModel : IBrokerGroupItemSelectorViewModel
    {
        public BrokerGroupItemSelectorViewModel(string title) => Title = title;
        public string Title { get; }
    }

    public sealed class BrokerSeparatorSelectorViewModel : IBrokerSeparatorSelectorViewModel
    {
    }

    /// <summary>
    /// Wraps one broker configuration; SelectedConfiguration reads the broker back from this type,
    /// so group titles and separators never count as a choice.
    /// </summary>
    public sealed class BrokerItemSelectorViewModel : IBrokerItemSelectorViewModel
    {
        public BrokerItemSelectorViewModel(IBrokerConfiguration broker)
        {
            Broker = broker;
            BrokerLogoViewModel = new BrokerLogoViewModel(broker.Name);
        }

        public IBrokerConfiguration Broker { get; }
        public string BrokerTitle => Broker.Name;
        public IBrokerLogoViewModel BrokerLogoViewModel { get; }
        public bool IsCopyEnabled => Broker.IsCopyEnabled;
    }

    public interface ICreateCrossBrokerAccountViewModel : INavigatableViewModel, INotifyPropertyChanged
    {
        IReadOnlyList<IBrokerSelectorViewModel> Brokers { get; }
        IBrokerItemSelectorViewModel SelectedBroker { get; set; }
        bool IsLiveSelected { get; set; }
        bool IsDemoSelected { get; set; }
        bool IsLiveAccountCreationAllowed { get; }
        bool IsDemoAccountCreationAllowed { get; }
        bool IsBrokerConfigurationLoading { get; }
        bool IsGuiSettingsLoading { get; }
        IMobileCommand CreateLiveAccountByLinkCommand { get; }
        IMobileCommand CreateDemoAccountByLinkCommand { get; }
        ICreateLiveAccountFormViewModel LiveFormViewModel { get; }
        ICreateDemoAccountFormViewModel DemoFormViewModel { get; }
        bool IsLiveAccountInAppCreationAllowed { get; }
        bool IsDemoAccountInAppCreationAllowed { get; }
        bool IsUsingWebViewForLiveAccountCreation { get; }
        bool IsUsingWebViewForDemoAccountCreation { get; }
    }

    /// <summary>
    /// Opening an account at another broker of the network. The selector lists the brokers of the
    /// network (not suspended, not left out of the cross-broker list) by their cross-broker group, in
    /// the brokers' sorting order; each takes demo accounts, live ones only where account creation is
    /// enabled (the view disables the live choice elsewhere). A broker with an account creation page
    /// opens live accounts there (in the app's browser); one without opens them in the app, as it
    /// does demo accounts.
    /// </summary>
    [Export(typeof(ICreateCrossBrokerAccountViewModel), InstanceKind.PerDependency)]
    public sealed class CreateCrossBrokerAccountViewModel : NotifyPropertyChangedBase, ICreateCrossBrokerAccountViewModel
    {
        private readonly IBrokerConfigurationRepository _brokerConfigurations;
        private readonly IAccountCreationService _accountCreationService;
        private readonly IBrowserService _browserService;
        private readonly INavigationService _navigationService;
        /// <summary>
        /// Starts empty rather than null, so bindings have a list before the first rebuild.
        /// </summary>
        private IReadOnlyList<IBrokerSelectorViewModel> _brokers = Array.Empty<IBrokerSelectorViewModel>();
        private IBrokerItemSelectorViewModel _selectedBroker;
        /// <summary>
        /// Live is the preselected account type.
        /// </summary>
        private bool _isLiveSelected = true;
        private ICreateLiveAccountFormViewModel _liveFormViewModel;
        private ICreateDemoAccountFormViewModel _demoFormViewModel;

        public CreateCrossBrokerAccountViewModel(IBrokerConfigurationRepository brokerConfigurations, IAccountCreationService accountCreationService,
            IBrowserService browserService, INavigationService navigationService)
        {
            _brokerConfigurations = brokerConfigurations;
            _accountCreationService = accountCreationService;
            _browserService = browserService;
            _navigationService = navigationService;
            // The live link is available only when account creation is enabled and the broker has
            // an account creation URL, because with no URL the account is opened in the app
            // instead.
            CreateLiveAccountByLinkCommand = new MobileCommand(() => _browserService.OpenInternalBrowser(SelectedConfiguration.AccountCreationUrl),
                () => IsLiveAccountCreationAllowed && !IsLiveAccountInAppCreationAllowed);
            CreateDemoAccountByLinkCommand = new MobileCommand(() => _browserService.OpenInternalBrowser(SelectedConfiguration.AccountCreationUrl),
                () => IsDemoAccountCreationAllowed && !IsDemoAccountInAppCreationAllowed);
            // Subscribing before the first call means a set that arrives later still rebuilds the
            // list; the direct call fills it when a set is already loaded.
            _brokerConfigurations.SetChanged += UpdateBrokers;
            UpdateBrokers();
        }

        public string AnalyticScreenId => "CreateCrossBrokerAccount";

        public IReadOnlyList<IBrokerSelectorViewModel> Brokers
        {
            get => _brokers;
            private set => SetProperty(ref _brokers, value);
        }

        public IBrokerItemSelectorViewModel SelectedBroker
        {
            get => _selectedBroker;
            set
            {
                // When the same item is set again, the forms and bindings are left as they are.
                if (!SetProperty(ref _selectedBroker, value))
                    return;
                var name = SelectedConfiguration?.Name;
                // New forms are built for the chosen broker, so settings entered for another
                // broker are not carried over; clearing the selection clears both forms.
                LiveFormViewModel = name == null ? null : new CreateLiveAccountFormViewModel(name, _accountCreationService, _navigationService);
                DemoFormViewModel = name == null ? null : new CreateDemoAccountFormViewModel(name, _accountCreationService, _navigationService);
                // An empty name tells bindings that every property may have changed, since most of
                // the flags below derive from the selection.
                RaisePropertyChanged(string.Empty);
                ((MobileCommand)CreateLiveAccountByLinkCommand).RaiseCanExecuteChanged();
                ((MobileCommand)CreateDemoAccountByLinkCommand).RaiseCanExecuteChanged();
            }
        }

        public bool IsLiveSelected
        {
            get => _isLiveSelected;
            set
            {
                // IsDemoSelected has no field of its own, so its change is raised here.
                if (SetProperty(ref _isLiveSelected, value))
                    RaisePropertyChanged(nameof(IsDemoSelected));
            }
        }

        public bool IsDemoSelected
        {
            get => !_isLiveSelected;
            set => IsLiveSelected = !value;
        }

        /// <summary>
        /// Compared with true so that no selection gives false instead of null.
        /// </summary>
        public bool IsLiveAccountCreationAllowed => SelectedConfiguration?.IsAccountCreationEnabled == true;

        public bool IsDemoAccountCreationAllowed => SelectedConfiguration != null;

        /// <summary>
        /// Loading lasts until the repository has a set; an empty set counts as loaded.
        /// </summary>
        public bool IsBrokerConfigurationLoading => _brokerConfigurations.Set == null;

        /// <summary>The account parameters wait for a broker to be chosen.</summary>
        public bool IsGuiSettingsLoading => SelectedConfiguration == null;

        public IMobileCommand CreateLiveAccountByLinkCommand { get; }

        public IMobileCommand CreateDemoAccountByLinkCommand { get; }

        public ICreateLiveAccountFormViewModel LiveFormViewModel
        {
            get => _liveFormViewModel;
            private set => SetProperty(ref _liveFormViewModel, value);
        }

        public ICreateDemoAccountFormViewModel DemoFormViewModel
        {
            get => _demoFormViewModel;
            private set => SetProperty(ref _demoFormViewModel, value);
        }

        /// <summary>
        /// The short circuit keeps SelectedConfiguration from being read when it is null, because
        /// IsLiveAccountCreationAllowed is false then.
        /// </summary>
        public bool IsLiveAccountInAppCreationAllowed => IsLiveAccountCreationAllowed && string.IsNullOrEmpty(SelectedConfiguration.AccountCreationUrl);

        public bool IsDemoAccountInAppCreationAllowed => IsDemoAccountCreationAllowed;

        public bool IsUsingWebViewForLiveAccountCreation => IsLiveAccountCreationAllowed && !IsLiveAccountInAppCreationAllowed;

        public bool IsUsingWebViewForDemoAccountCreation => false;

        /// <summary>
        /// Null when nothing is selected or when the selected entry is not a broker item.
        /// </summary>
        private IBrokerConfiguration SelectedConfiguration => (_selectedBroker as BrokerItemSelectorViewModel)?.Broker;

        /// <summary>
        /// Suspended brokers and those left out of the cross-broker list are dropped, the rest are
        /// ordered by sorting number and then by name ignoring case, and brokers without a group
        /// fall into the empty group. GroupBy keeps the order in which groups first appear. For
        /// example, A (sort 1, group X), B (sort 2, no group) and C (sort 3, group X) give the
        /// title X, then A, C, a separator and B.
        /// </summary>
        private void UpdateBrokers()
        {
            var groups = (_brokerConfigurations.Set?.Values ?? Enumerable.Empty<IBrokerConfiguration>())
                .Where(b => !b.IsSuspended && !b.IsExcludedFromBigCrossBroker)
                .OrderBy(b => b.SortingNumber).ThenBy(b => b.Name, StringComparer.OrdinalIgnoreCase)
                .GroupBy(b => b.CrossBrokerGroupName ?? string.Empty);
            var items = new List<IBrokerSelectorViewModel>();
            foreach (var group in groups)
            {
                // A separator goes only between groups, never before the first one.
                if (items.Count > 0)
                    items.Add(new BrokerSeparatorSelectorViewModel());
                // The group without a name gets no title row.
                if (group.Key.Length > 0)
                    items.Add(new BrokerGroupItemSelectorViewModel(group.Key));
                items.AddRange(group.Select(b => new BrokerItemSelectorViewModel(b)));
            }

            // The name is read before the list is replaced, while the old selection still
            // resolves. Re-selecting by name keeps the choice across rebuilds; when no broker of
            // that name is left, the selection becomes null and both forms are cleared.
            var selectedName = SelectedConfiguration?.Name;
            Brokers = items;
            RaisePropertyChanged(nameof(IsBrokerConfigurationLoading));
            SelectedBroker = items.OfType<BrokerItemSelectorViewModel>().FirstOrDefault(b => b.Broker.Name == selectedName);
        }
    }
}
