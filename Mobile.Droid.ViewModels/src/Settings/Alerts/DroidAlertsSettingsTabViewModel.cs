/*
 * Builds the alerts tab of the settings. Each visible trading account is wrapped for a selector,
 * and the selector's current account drives TradeAccountNotificationsSettingsViewModel. Every
 * change of selection clears the lists and loads that account's alerts from the repository. If the
 * account is still selected when the result arrives, the alerts are wrapped in statement, price
 * and margin call view models. Those view models read their values from the alert objects, write
 * changes only through the repository, and refresh when the alert objects report an update. Email
 * confirmation gates email changes in every alert and the tab's message; device sound and
 * vibration are stored apart, in platform settings.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Common.Domain.CId.Account;
using Common.Domain.CId.EmailAlerts;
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
    /// <summary>
    /// Adds the push switch to an email alert; statements implement only IEmailAlertViewModel, so
    /// only alerts that also send pushes carry it.
    /// </summary>
    public interface IPushAndEmailAlertViewModel : IEmailAlertViewModel
    {
        bool IsPushNotificationsEnabled { get; set; }
        bool IsEmailNotificationsEnabledChangeable { get; }
    }

    /// <summary>
    /// An email-only alert of one trading account (the account statements), kept by the hub with the account's other
    /// alerts. Changes need a confirmed email.
    /// </summary>
    public class EmailStatementSettingViewModel : NotifyPropertyChangedBase, IEmailAlertViewModel
    {
        /// <summary>
        /// Protected so the push and margin call subclasses write through the same repository,
        /// account and alert.
        /// </summary>
        protected readonly IEmailAlertsRepository Repository;
        protected readonly long AccountId;
        protected readonly CIdEmailAlert Alert;
        private readonly IEmailConfirmationViewModel _emailConfirmation;

        public EmailStatementSettingViewModel(string title, long accountId, CIdEmailAlert alert, IEmailAlertsRepository repository,
            IEmailConfirmationViewModel emailConfirmation)
        {
            Title = title;
            AccountId = accountId;
            Alert = alert;
            Repository = repository;
            _emailConfirmation = emailConfirmation;
            // An empty property name tells bindings that every property may have changed, so
            // IsEnabled and the switches are read again after any confirmation change.
            _emailConfirmation.PropertyChanged += (s, e) => RaisePropertyChanged(string.Empty);
            // The setters below never change Alert themselves. The shown value moves only when
            // Alert raises Updated, which refreshes every property.
            alert.Updated += () => RaisePropertyChanged(string.Empty);
        }

        public string Title { get; }

        public bool IsEnabled => _emailConfirmation.IsEmailConfirmed;

        /// <summary>
        /// Virtual, so a subclass can gate email changes differently; here email changes need a
        /// confirmed email.
        /// </summary>
        public virtual bool IsEmailNotificationsEnabledChangeable => IsEnabled;

        public bool IsEmailNotificationsEnabled
        {
            get => Alert.SendEmail;
            set
            {
                // Ignored while the email is unconfirmed or the value is unchanged. The current
                // push flag is passed along, so only email changes. Example: with SendEmail false
                // and SendPush true, setting true calls SetAlert(account, alert, true, true).
                if (!IsEmailNotificationsEnabledChangeable || Alert.SendEmail == value)
                    return;
                Repository.SetAlert(AccountId, Alert, value, Alert.SendPush);
            }
        }
    }

    /// <summary>An alert sent by push and/or email; push needs no confirmed email.</summary>
    public class EmailAlertViewModel : EmailStatementSettingViewModel, IPushAndEmailAlertViewModel
    {
        public EmailAlertViewModel(string title, long accountId, CIdEmailAlert alert, IEmailAlertsRepository repository, IEmailConfirmationViewModel emailConfirmation)
            : base(title, accountId, alert, repository, emailConfirmation)
        {
        }

        public bool IsPushNotificationsEnabled
        {
            get => Alert.SendPush;
            set
            {
                // Unlike the email setter there is no confirmation check, so push can be toggled
                // with an unconfirmed email; the current email flag is passed unchanged.
                if (Alert.SendPush == value)
                    return;
                Repository.SetAlert(AccountId, Alert, Alert.SendEmail, value);
            }
        }
    }

    /// <summary>The margin call alert with the margin level it fires at (one of the default levels), kept by the hub.</summary>
    public class MarginCallEmailAlertViewModel : EmailAlertViewModel, IMarginCallEmailAlertViewModel
    {
        private readonly CIdMarginCall _marginCall;

        public MarginCallEmailAlertViewModel(string title, long accountId, CIdEmailAlert alert, CIdMarginCall marginCall, IEmailAlertsRepository repository,
            IEmailConfirmationViewModel emailConfirmation, IDefaultMarginLevelsProvider marginLevels)
            : base(title, accountId, alert, repository, emailConfirmation)
        {
            _marginCall = marginCall;
            // Each default level becomes a MarginLevel that is flagged when it equals the
            // restricted level. Example: levels 50, 80 and 100 with restricted 50 give 50 flagged
            // and 80 and 100 unflagged.
            DefaultMarginLevels = marginLevels.DefaultMarginLevels.Select(l => new MarginLevel(l, l == marginLevels.RestrictedMarginLevel)).ToList();
            // Only SelectedMarginLevel is refreshed on a margin call update; switch changes arrive
            // through the alert's own Updated handler in the base class.
            marginCall.Updated += () => RaisePropertyChanged(nameof(SelectedMarginLevel));
        }

        public IReadOnlyList<MarginLevel> DefaultMarginLevels { get; }

        public MarginLevel SelectedMarginLevel
        {
            // Picks the level matching the stored threshold. A threshold not among the defaults
            // shows the first level instead, and an empty list gives null. Example: with threshold
            // 75 and levels 50, 80 and 100, the view shows 50 while 75 stays stored.
            get => DefaultMarginLevels.FirstOrDefault(l => l.Percent == _marginCall.MarginLevelThreshold) ?? DefaultMarginLevels.FirstOrDefault();
            set
            {
                // Null, or the level already stored, sends nothing; a new threshold shows only
                // after the margin call raises Updated.
                if (value == null || value.Percent == _marginCall.MarginLevelThreshold)
                    return;
                Repository.SetMarginLevel(AccountId, _marginCall, value.Percent);
            }
        }
    }

    /// <summary>Sound and vibration of the push notifications on this device.</summary>
    public sealed class DeviceCloudNotificationsSettingsViewModel : NotifyPropertyChangedBase
    {
        private readonly IPlatformSpecificSettingsStorage _storage;

        private readonly IDeviceNotificationsSettingsProvider _deviceSettings;

        public DeviceCloudNotificationsSettingsViewModel(IPlatformSpecificSettingsStorage storage, IDeviceNotificationsSettingsProvider deviceSettings)
        {
            _storage = storage;
            _deviceSettings = deviceSettings;
        }

        /// <summary>Only where the device has no notification channels of its own to set them.</summary>
        public bool IsVisible => _deviceSettings.IsSettingsAvailable;

        public bool IsSoundEnabled
        {
            // An unset key reads as true, so sound and vibration stay on until the user turns them
            // off; these live in platform-specific storage, apart from the account alerts.
            get => _storage.GetBoolean("Notifications.Sound") ?? true;
            // Writes and notifies even when the value is unchanged.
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
            // The first account starts selected; with no accounts CurrentAccount is null and no
            // alerts are loaded.
            _currentAccount = accounts.FirstOrDefault();
        }

        public IReadOnlyList<ILinkedAccountViewModel> Accounts { get; }

        public ILinkedAccountViewModel CurrentAccount
        {
            get => _currentAccount;
            set => SetProperty(ref _currentAccount, value);
        }
    }

    /// <summary>
    /// The alerts of the selected trading account, as the hub gives them: its statements, price alerts and margin call
    /// (each not yet stored at the hub sends nothing; the margin call then stands at the restricted level).
    /// </summary>
    public sealed class TradeAccountNotificationsSettingsViewModel : NotifyPropertyChangedBase
    {
        private readonly IEmailAlertsRepository _repository;
        private readonly IEmailConfirmationViewModel _emailConfirmation;
        private readonly IDefaultMarginLevelsProvider _marginLevels;

        public TradeAccountNotificationsSettingsViewModel(TradeAccountsSelectorViewModel accounts, IEmailAlertsRepository repository,
            IEmailConfirmationViewModel emailConfirmation, IDefaultMarginLevelsProvider marginLevels)
        {
            TradeAccountsViewModel = accounts;
            _repository = repository;
            _emailConfirmation = emailConfirmation;
            _marginLevels = marginLevels;
            // Any property change of the selector reloads, whatever its name. The first load runs
            // at once, so the initial account's alerts appear without a selection change.
            accounts.PropertyChanged += (s, e) => Update();
            Update();
        }

        public TradeAccountsSelectorViewModel TradeAccountsViewModel { get; }

        /// <summary>
        /// Start as empty arrays, not null, so bindings and ShowMarginCallsTitle work before the
        /// first load completes.
        /// </summary>
        public IReadOnlyList<IEmailAlertViewModel> Alerts { get; private set; } = new IEmailAlertViewModel[0];

        public IReadOnlyList<IMarginCallEmailAlertViewModel> MarginCallAlerts { get; private set; } = new IMarginCallEmailAlertViewModel[0];

        public bool ShowMarginCallsTitle => MarginCallAlerts.Count > 0;

        private void Update()
        {
            // The account reference is kept so the callback can tell whether the selection moved
            // on while loading.
            var account = TradeAccountsViewModel.CurrentAccount?.Account;
            // Emptied first, so the previous account's alerts never show under the new selection
            // while the load runs.
            Show(new IEmailAlertViewModel[0], new IMarginCallEmailAlertViewModel[0]);
            if (account != null)
                _repository.Load(account.CtidTraderAccountId, alerts =>
                {
                    // Drops a result for an account that is no longer selected. Example: select A,
                    // then B before A's load returns; A's result finds B selected and is ignored.
                    if (TradeAccountsViewModel.CurrentAccount?.Account != account)
                        return;
                    var id = account.CtidTraderAccountId;
                    // New view models are built on every load, each subscribing to its alert
                    // objects; the titles are fixed English text.
                    Show(new IEmailAlertViewModel[]
                        {
                            new EmailStatementSettingViewModel("Account statements", id, alerts.Alert(EmailAlertType.AccountStatement), _repository, _emailConfirmation),
                            new EmailAlertViewModel("Price alerts", id, alerts.Alert(EmailAlertType.PriceAlert), _repository, _emailConfirmation)
                        },
                        new IMarginCallEmailAlertViewModel[]
                        {
                            new MarginCallEmailAlertViewModel("Margin call", id, alerts.Alert(EmailAlertType.MarginCall),
                                alerts.MarginCall(EmailAlertType.MarginCall, _marginLevels.RestrictedMarginLevel), _repository, _emailConfirmation, _marginLevels)
                        });
                });
        }

        private void Show(IReadOnlyList<IEmailAlertViewModel> alerts, IReadOnlyList<IMarginCallEmailAlertViewModel> marginCalls)
        {
            Alerts = alerts;
            MarginCallAlerts = marginCalls;
            // A single notification for all properties updates Alerts, MarginCallAlerts and
            // ShowMarginCallsTitle together.
            RaisePropertyChanged(string.Empty);
        }
    }

    /// <summary>
    /// What the alerts tab view binds to: the per-account alerts, the device settings, the email
    /// confirmation and the flags derived from it.
    /// </summary>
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
            IEmailConfirmationViewModel emailConfirmation, IDefaultMarginLevelsProvider marginLevels, IEmailAlertsRepository alerts,
            IDeviceNotificationsSettingsProvider deviceSettings)
        {
            Title = title;
            EmailConfirmationViewModel = emailConfirmation;
            DeviceCloudNotificationsSettings = new DeviceCloudNotificationsSettingsViewModel(storage, deviceSettings);
            // The visible accounts are read once here, so accounts that become visible later are
            // not added; the callback passed to each wrapper does nothing.
            var linked = accounts.Accounts.Select(a => (ILinkedAccountViewModel)new LinkedAccountViewModel(a, false, _ => { })).ToList();
            // One selector and one notifications view model serve the tab for its whole life.
            CurrentTradeAccountNotificationsSettings = new TradeAccountNotificationsSettingsViewModel(new TradeAccountsSelectorViewModel(linked), alerts, emailConfirmation, marginLevels);
            // Refreshing every property keeps IsEnabled, TabInfoMessage and
            // ShowEmailConfirmationBlock in step with the confirmation state.
            emailConfirmation.PropertyChanged += (s, e) => RaisePropertyChanged(string.Empty);
        }

        public string Title { get; }

        public TradeAccountNotificationsSettingsViewModel CurrentTradeAccountNotificationsSettings { get; }

        public DeviceCloudNotificationsSettingsViewModel DeviceCloudNotificationsSettings { get; }

        public IEmailConfirmationViewModel EmailConfirmationViewModel { get; }

        public bool IsEnabled => EmailConfirmationViewModel.IsEmailConfirmed;

        /// <summary>
        /// Null once the email is confirmed, so the message exists only while email alerts are
        /// locked.
        /// </summary>
        public string TabInfoMessage => IsEnabled ? null : "Confirm your email to change the email notifications.";

        public bool ShowEmailConfirmationBlock => !IsEnabled;
    }
}
