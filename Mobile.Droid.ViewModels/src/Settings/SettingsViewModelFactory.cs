using System;
using Common.Domain.Application.Configuration;
using Common.Domain.Localization;
using Common.Domain.User;
using Core.Framework.Extension.Time;
using Mobile.Droid.ViewModels.Settings.Alerts;
using Mobile.Infrastructure.PlatformSpecificSettings;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Settings;
using Mobile.ViewModels.Settings.AssetsSettings;
using Mobile.ViewModels.Settings.QuickTrade;
using Mobile.ViewModels.Settings.QuickTrade.Elronex;

namespace Mobile.Droid.ViewModels.Settings
{
    /// <summary>Builds the settings screen with the tabs the build offers.</summary>
    public interface ISettingsViewModelFactory
    {
        SettingsViewModel Create();
    }

    /// <summary>
    /// The settings screen: the general tab (language, time zone, spark chart, status panel), the alerts
    /// tab (the accounts' e-mail and push alerts and margin calls, kept by the hub), the quick trade tab
    /// (the broker's own form for the brokers that have one) and the assets tab (a trading mode per asset
    /// class), in the order SettingsViewModel names them.
    /// </summary>
    public sealed class SettingsViewModelFactory : ISettingsViewModelFactory
    {
        private readonly IPlatformSpecificSettingsStorage _storage;
        private readonly ICurrentCultureService _currentCultureService;
        private readonly ILanguageRepository _languageRepository;
        private readonly ITimeZoneOffsetsProvider _timeZoneOffsetsProvider;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICurrentTraderAccountProvider _currentTraderAccountProvider;
        private readonly Func<string, DroidAlertsSettingsTabViewModel> _alerts;
        private readonly Func<string, AssetsSettingsTabViewModel> _assets;
        private readonly ShowStatusPanelValueSource _showStatusPanel;
        private readonly IUserTimeZoneOffsetSource _timezoneOffset;

        public SettingsViewModelFactory(IPlatformSpecificSettingsStorage storage, ICurrentCultureService currentCultureService,
            ILanguageRepository languageRepository, ITimeZoneOffsetsProvider timeZoneOffsetsProvider, IBuildConfiguration buildConfiguration,
            ICurrentTraderAccountProvider currentTraderAccountProvider, Func<string, DroidAlertsSettingsTabViewModel> alerts,
            Func<string, AssetsSettingsTabViewModel> assets, ShowStatusPanelValueSource showStatusPanel, IUserTimeZoneOffsetSource timezoneOffset)
        {
            _storage = storage;
            _currentCultureService = currentCultureService;
            _languageRepository = languageRepository;
            _timeZoneOffsetsProvider = timeZoneOffsetsProvider;
            _buildConfiguration = buildConfiguration;
            _currentTraderAccountProvider = currentTraderAccountProvider;
            _alerts = alerts;
            _assets = assets;
            _showStatusPanel = showStatusPanel;
            _timezoneOffset = timezoneOffset;
        }

        public SettingsViewModel Create()
        {
            var general = new GeneralSettingsTabViewModel(_storage, _currentCultureService, _languageRepository, _timeZoneOffsetsProvider, _buildConfiguration, _showStatusPanel, _timezoneOffset, null);
            var brokerName = _buildConfiguration.OriginalBrokerName;
            ITabViewModel quickTrade = _buildConfiguration.IsElronexBroker
                ? new ElronexQuickTradeSettingsTabViewModel(MobileStrings.QuickTrade, brokerName, _storage, _currentTraderAccountProvider)
                : new GenericQuickTradeSettingsTabViewModel(MobileStrings.QuickTrade, brokerName, _storage, _currentTraderAccountProvider);
            return new SettingsViewModel(new[] { general, _alerts(MobileStrings.Notifications), quickTrade, _assets("Assets") });
        }
    }
}
