using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Common.Domain.CId.Account;
using Common.Domain.Repositories.Account;
using Common.Domain.Trade;
using Mobile.Infrastructure.PlatformSpecificSettings;
using Mobile.ViewModels.Accounts.EmailConfirmation;
using Mobile.ViewModels.Accounts.Selector;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Settings.Alerts;
using Mobile.ViewModels.Settings.EmailAlerts.MarginCallAlerts;

namespace Mobile.Droid.ViewModels.Settings.Alerts
{
    public interface IPushAndEmailAlertViewModel : IEmailAlertViewModel
    {
        bool IsPushNotificationsEnabled { get; set; }
        bool IsEmailNotificationsEnabledChangeable { get; }
    }

    /// <summary>
    /// An email-only alert of one trading account (the account statements); its choice is kept in
    /// the app's settings under the account and the alert's key. Changes need a confirmed email.
    /// </summary>
    public class EmailStatementSettingViewModel : NotifyPropertyChangedBase, IEmailAlertViewModel
    {
        protected readonly IPlatformSpecificSettingsStorage Storage;
        protected readonly string Key;
        private readonly IEmailConfirmationViewModel _emailConfirmation;

        public EmailStatementSettingViewModel(string title, string key, IPlatformSpecificSettingsStorage storage, IEmailConfirmationViewModel emailConfirmation)
        {
            Title = title;
            Key = key;
            Storage = storage;
            _emailConfirmation = emailConfirmation;
            _emailConfirmation.PropertyChanged += (s, e) => RaisePropertyChanged(string.Empty);
        }

        public string Title { get; }

        public bool IsEnabled => _emailConfirmation.IsEmailConfirmed;

        public virtual bool IsEmailNotificationsEnabledChangeable => IsEnabled;

        public bool IsEmailNotificationsEnabled
        {
            get => Storage.GetBoolean(Key + ".Email") ?? false;
            set
            {
                if (!IsEmailNotificationsEnabledChangeable || IsEmailNotificationsEnabled == value)
                    return;
                Storage.SetBoolean(Key + ".Email", value);
                RaisePropertyChanged();
            }
        }
    }

    /// <summary>An alert sent by push and/or email; push needs no confirmed email.</summary>
    public class EmailAlertViewModel : EmailStatementSettingViewModel, IPushAndEmailAlertViewModel
    {
        public EmailAlertViewModel(string title, string key, IPlatformSpecificSettingsStorage storage, IEmailConfirmationViewModel emailConfirmation)
            : base(title, key, storage, emailConfirmation)
        {
        }

        public bool IsPushNotificationsEnabled
        {
            get => Storage.GetBoolean(Key + ".Push") ?? true;
            set
            {
                if (IsPushNotificationsEnabled == value)
                    return;
                Storage.SetBoolean(Key + ".Push", value);
                RaisePropertyChanged();
            }
        }
    }

    /// <summary>The margin call alert with the margin level it fires at (the broker's default levels).</summary>
    public class MarginCallEmailAlertViewModel : EmailAlertViewModel, IMarginCallEmailAlertViewModel
    {
        public MarginCallEmailAlertViewModel(string title, string key, IPlatformSpecificSettingsStorage storage, IEmailConfirmationViewModel emailConfirmation,
            IDefaultMarginLevelsProvider marginLevels)
            : base(title, key, storage, emailConfirmation)
        {
            DefaultMarginLevels = marginLevels.DefaultMarginLevels.Select(l => new MarginLevel(l, l == marginLevels.RestrictedMarginLevel)).ToList();
        }

        public IReadOnlyList<MarginLevel> DefaultMarginLevels { get; }

        public MarginLevel SelectedMarginLevel
        {
            get => DefaultMarginLevels.FirstOrDefault(l => l.ToString() == Storage.GetString(Key + ".Level")) ?? DefaultMarginLevels.FirstOrDefault();
            set
            {
                if (value == null || Equals(value, SelectedMarginLevel))
                    return;
                Storage.SetString(Key + ".Level", value.ToString());
                RaisePropertyChanged();
            }
        }
    }

    /// <summary>Sound and vibration of the push notifications on this device.</summary>
    public sealed class DeviceCloudNotificationsSettingsViewModel : NotifyPropertyChangedBase
    {
        private readonly IPlatformSpecificSettingsStorage _storage;

        public DeviceCloudNotificationsSettingsViewModel(IPlatformSpecificSettingsStorage storage) => _storage = storage;

        public bool IsVisible => true;

        public bool IsSoundEnabled
        {
            get => _storage.GetBoolean("Notifications.Sound") ?? true;
            set { _storage.SetBoolean("Notifications.Sound", value); RaisePropertyChanged(); }
        }

        public bool IsVibrationEnabled
        {
            get => _storage.GetBoolean("Notifications.Vibration") ?? true;
            set { _storage.SetBoolean("Notifications.Vibration", value); RaisePropertyChanged(); }
        }
    }

    /// <summary>The user's trading accounts and the one whose alerts are shown.</summary>
    public sealed class TradeAccountsSelectorViewModel : NotifyPropertyChangedBase
    {
        private ILinkedAccountViewModel _currentAccount;

        public TradeAccountsSelectorViewModel(IReadOnlyList<ILinkedAccountViewModel> accounts)
        {
            Accounts = accounts;
            _currentAccount = accounts.FirstOrDefault();
        }

        public IReadOnlyList<ILinkedAccountViewModel> Accounts { get; }

        public ILinkedAccountViewModel CurrentAccount
        {
            get => _currentAccount;
            set => SetProperty(ref _currentAccount, value);
        }
    }

    /// <summary>The alerts of the selected trading account.</summary>
    public sealed class TradeAccountNotificationsSettingsViewModel : NotifyPropertyChangedBase
    {
        private readonly IPlatformSpecificSettingsStorage _storage;
        private readonly IEmailConfirmationViewModel _emailConfirmation;
        private readonly IDefaultMarginLevelsProvider _marginLevels;

        public TradeAccountNotificationsSettingsViewModel(TradeAccountsSelectorViewModel accounts, IPlatformSpecificSettingsStorage storage,
            IEmailConfirmationViewModel emailConfirmation, IDefaultMarginLevelsProvider marginLevels)
        {
            TradeAccountsViewModel = accounts;
            _storage = storage;
            _emailConfirmation = emailConfirmation;
            _marginLevels = marginLevels;
            accounts.PropertyChanged += (s, e) => Update();
            Update();
        }

        public TradeAccountsSelectorViewModel TradeAccountsViewModel { get; }

        public IReadOnlyList<IEmailAlertViewModel> Alerts { get; private set; }

        public IReadOnlyList<IMarginCallEmailAlertViewModel> MarginCallAlerts { get; private set; }

        public bool ShowMarginCallsTitle => MarginCallAlerts.Count > 0;

        private void Update()
        {
            var account = TradeAccountsViewModel.CurrentAccount?.Account;
            var key = "Alerts." + account?.CtidTraderAccountId.ToString(CultureInfo.InvariantCulture);
            Alerts = account == null
                ? new IEmailAlertViewModel[0]
                : new IEmailAlertViewModel[]
                {
                    new EmailStatementSettingViewModel("Account statements", key + ".Statements", _storage, _emailConfirmation),
                    new EmailAlertViewModel("Price alerts", key + ".PriceAlerts", _storage, _emailConfirmation)
                };
            MarginCallAlerts = account == null
                ? new IMarginCallEmailAlertViewModel[0]
                : new IMarginCallEmailAlertViewModel[] { new MarginCallEmailAlertViewModel("Margin call", key + ".MarginCall", _storage, _emailConfirmation, _marginLevels) };
            RaisePropertyChanged(string.Empty);
        }
    }

    public interface IDroidAlertsSettingsTabViewModel : ITabViewModel
    {
        TradeAccountNotificationsSettingsViewModel CurrentTradeAccountNotificationsSettings { get; }
        DeviceCloudNotificationsSettingsViewModel DeviceCloudNotificationsSettings { get; }
        IEmailConfirmationViewModel EmailConfirmationViewModel { get; }
        bool IsEnabled { get; }
        string TabInfoMessage { get; }
        bool ShowEmailConfirmationBlock { get; }
    }

    /// <summary>
    /// The alerts tab of the settings: the device's push notification settings, and the alerts of
    /// each visible trading account. Email alerts can be changed once the user's email is
    /// confirmed; until then the tab says so and offers to send the confirmation link.
    /// </summary>
    public sealed class DroidAlertsSettingsTabViewModel : NotifyPropertyChangedBase, IDroidAlertsSettingsTabViewModel
    {
        public DroidAlertsSettingsTabViewModel(string title, IVisibleLinkedAccountRepository accounts, IPlatformSpecificSettingsStorage storage,
            IEmailConfirmationViewModel emailConfirmation, IDefaultMarginLevelsProvider marginLevels)
        {
            Title = title;
            EmailConfirmationViewModel = emailConfirmation;
            DeviceCloudNotificationsSettings = new DeviceCloudNotificationsSettingsViewModel(storage);
            var linked = accounts.Accounts.Select(a => (ILinkedAccountViewModel)new LinkedAccountViewModel(a, false, _ => { })).ToList();
            CurrentTradeAccountNotificationsSettings = new TradeAccountNotificationsSettingsViewModel(new TradeAccountsSelectorViewModel(linked), storage, emailConfirmation, marginLevels);
            emailConfirmation.PropertyChanged += (s, e) => RaisePropertyChanged(string.Empty);
        }

        public string Title { get; }

        public TradeAccountNotificationsSettingsViewModel CurrentTradeAccountNotificationsSettings { get; }

        public DeviceCloudNotificationsSettingsViewModel DeviceCloudNotificationsSettings { get; }

        public IEmailConfirmationViewModel EmailConfirmationViewModel { get; }

        public bool IsEnabled => EmailConfirmationViewModel.IsEmailConfirmed;

        public string TabInfoMessage => IsEnabled ? null : "Confirm your email to change the email notifications.";

        public bool ShowEmailConfirmationBlock => !IsEnabled;
    }
}
