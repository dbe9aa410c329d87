using Common.Domain.Application.Configuration;
using Common.Domain.Localization;
using Common.Domain.User;
using Core.Framework.Extension.Time;
using Mobile.Infrastructure.PlatformSpecificSettings;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Settings;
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
    /// The settings screen: the general tab (language, time zone, spark chart, status panel) and the
    /// quick trade tab (the broker's own form for the brokers that have one).
    /// </summary>
    public sealed class SettingsViewModelFactory : ISettingsViewModelFactory
    {
        private readonly IPlatformSpecificSettingsStorage _storage;
        private readonly ICurrentCultureService _currentCultureService;
        private readonly ILanguageRepository _languageRepository;
        private readonly ITimeZoneOffsetsProvider _timeZoneOffsetsProvider;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICurrentTraderAccountProvider _currentTraderAccountProvider;
        private readonly ShowStatusPanelValueSource _showStatusPanel;

        public SettingsViewModelFactory(IPlatformSpecificSettingsStorage storage, ICurrentCultureService currentCultureService,
            ILanguageRepository languageRepository, ITimeZoneOffsetsProvider timeZoneOffsetsProvider, IBuildConfiguration buildConfiguration,
            ICurrentTraderAccountProvider currentTraderAccountProvider, ShowStatusPanelValueSource showStatusPanel)
        {
            _storage = storage;
            _currentCultureService = currentCultureService;
            _languageRepository = languageRepository;
            _timeZoneOffsetsProvider = timeZoneOffsetsProvider;
            _buildConfiguration = buildConfiguration;
            _currentTraderAccountProvider = currentTraderAccountProvider;
            _showStatusPanel = showStatusPanel;
        }

        public SettingsViewModel Create()
        {
            var general = new GeneralSettingsTabViewModel(_storage, _currentCultureService, _languageRepository, _timeZoneOffsetsProvider, _buildConfiguration, _showStatusPanel, null);
            var brokerName = _buildConfiguration.OriginalBrokerName;
            ITabViewModel quickTrade = _buildConfiguration.IsElronexBroker
                ? new ElronexQuickTradeSettingsTabViewModel(MobileStrings.QuickTrade, brokerName, _storage, _currentTraderAccountProvider)
                : new GenericQuickTradeSettingsTabViewModel(MobileStrings.QuickTrade, brokerName, _storage, _currentTraderAccountProvider);
            return new SettingsViewModel(new[] { general, quickTrade });
        }
    }
}
