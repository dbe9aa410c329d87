using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Configuration;
using Common.Domain.Localization;
using Common.Domain.User;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Time;
using Core.Binding.Core;
using Mobile.Infrastructure.PlatformSpecificSettings;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Controls.ListOption;

namespace Mobile.ViewModels.Settings
{
    /// <summary>The timeframe of the small price charts in the watchlists.</summary>
    public enum SparkChartPeriod
    {
        Day,
        Week,
        Month
    }

    /// <summary>The spark-chart timeframe setting; the choice is saved at once.</summary>
    public sealed class SparkChartSettingsViewModel : NotifyPropertyChangedBase
    {
        public const string StorageKey = "SparkChartPeriod";
        private readonly IPlatformSpecificSettingsStorage _storage;
        private IListOptionViewModelWithValue<SparkChartPeriod> _selectedSparkChartPeriod;

        public SparkChartSettingsViewModel(IPlatformSpecificSettingsStorage storage)
        {
            _storage = storage;
            Options = Enum.GetValues(typeof(SparkChartPeriod)).Cast<SparkChartPeriod>()
                .Select(p => (IListOptionViewModelWithValue<SparkChartPeriod>)new ListOptionViewModelWithValue<SparkChartPeriod>(p, p.ToString()))
                .ToList();
            var saved = storage.GetLong(StorageKey);
            _selectedSparkChartPeriod = Options.FirstOrDefault(o => (long)o.Value == saved) ?? Options[0];
        }

        public IReadOnlyList<IListOptionViewModelWithValue<SparkChartPeriod>> Options { get; }

        public IListOptionViewModelWithValue<SparkChartPeriod> SelectedSparkChartPeriod
        {
            get => _selectedSparkChartPeriod;
            set
            {
                if (value != null && SetProperty(ref _selectedSparkChartPeriod, value))
                    _storage.SetLong(StorageKey, (long)value.Value);
            }
        }
    }

    /// <summary>
    /// The general tab's "Show balance panel" switch, kept in the app's settings; the main screen's balance strip follows it.
    /// The platform's storage reads a flag it does not hold as false, so the switch is kept as its opposite (hidden) and a
    /// new install shows the panel.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(ShowStatusPanelValueSource))]
    public sealed class ShowStatusPanelValueSource : VariableValueSource<bool>
    {
        public const string HideStatusPanelKey = "HideStatusPanel";
        private readonly IPlatformSpecificSettingsStorage _storage;

        public ShowStatusPanelValueSource(IPlatformSpecificSettingsStorage storage) : base(storage.GetBoolean(HideStatusPanelKey) != true)
        {
            _storage = storage;
        }

        protected override void OnAfterValueChange() => _storage.SetBoolean(HideStatusPanelKey, !Value);
    }

    /// <summary>The general tab's time zone offset, kept in the app's settings (UTC until one is chosen); the user's time follows it.</summary>
    [Export(InstanceKind.Singleton, typeof(IUserTimeZoneOffsetSource))]
    public sealed class TimezoneOffsetValueSource : VariableValueSource<TimeSpan>, IUserTimeZoneOffsetSource
    {
        public const string TimezoneOffsetKey = "TimezoneOffsetMinutes";
        private readonly IPlatformSpecificSettingsStorage _storage;

        public TimezoneOffsetValueSource(IPlatformSpecificSettingsStorage storage) : base(TimeSpan.FromMinutes(storage.GetLong(TimezoneOffsetKey) ?? 0))
        {
            _storage = storage;
        }

        protected override void OnAfterValueChange() => _storage.SetLong(TimezoneOffsetKey, (long)Value.TotalMinutes);
    }

    /// <summary>A command that some builds do not offer; its button is shown only when IsVisible.</summary>
    public sealed class ContactFormCommand : IMobileCommand
    {
        private readonly Action _execute;

        public ContactFormCommand(Action execute)
        {
            _execute = execute;
        }

        public bool IsVisible => _execute != null;

        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute() => IsVisible;

        public void Execute()
        {
            if (CanExecute())
                _execute();
        }
    }

    /// <summary>
    /// The general settings tab: time zone offset (and the user's time in it), language, balance
    /// panel, spark-chart timeframe and the app version. Each change is saved at once.
    /// </summary>
    public sealed class GeneralSettingsTabViewModel : NotifyPropertyChangedBase, ITabViewModel
    {
        private readonly ICurrentCultureService _currentCultureService;
        private readonly ShowStatusPanelValueSource _showStatusPanel;
        private readonly IUserTimeZoneOffsetSource _timezoneOffset;
        private ILanguage _selectedLanguage;

        public GeneralSettingsTabViewModel(IPlatformSpecificSettingsStorage storage, ICurrentCultureService currentCultureService,
            ILanguageRepository languageRepository, ITimeZoneOffsetsProvider timeZoneOffsetsProvider, IBuildConfiguration buildConfiguration,
            ShowStatusPanelValueSource showStatusPanel, IUserTimeZoneOffsetSource timezoneOffset, Action showContactForm)
        {
            _currentCultureService = currentCultureService;
            _showStatusPanel = showStatusPanel;
            Languages = languageRepository.SupportedLanguages.ToList();
            languageRepository.TryGetLanguageByCultureName(currentCultureService.GetCurrentCultureName(), out _selectedLanguage);
            TimezoneOffsets = timeZoneOffsetsProvider.GetOffsets().ToList();
            _timezoneOffset = timezoneOffset;
            Version = buildConfiguration.Version;
            SparkChartSettingsViewModel = new SparkChartSettingsViewModel(storage);
            ContactFormCommand = new ContactFormCommand(showContactForm);
        }

        public string Title => MobileStrings.General;

        public IReadOnlyList<ILanguage> Languages { get; }

        public ILanguage SelectedLanguage
        {
            get => _selectedLanguage;
            set
            {
                if (value == null || !SetProperty(ref _selectedLanguage, value))
                    return;
                _currentCultureService.ApplyCulture(value.CultureName, CultureChangeType.ByUser);
            }
        }

        public IReadOnlyList<TimeSpan> TimezoneOffsets { get; }

        public TimeSpan TimezoneOffset
        {
            get => _timezoneOffset.Value;
            set
            {
                if (value == TimezoneOffset)
                    return;
                _timezoneOffset.SetValue(value);
                RaisePropertyChanged();
                RaisePropertyChanged(nameof(UserTime));
            }
        }

        /// <summary>The current time in the chosen offset.</summary>
        public DateTime UserTime => DateTime.UtcNow + TimezoneOffset;

        public bool ShowStatusPanel
        {
            get => _showStatusPanel.Value;
            set
            {
                if (value == ShowStatusPanel)
                    return;
                _showStatusPanel.SetValue(value);
                RaisePropertyChanged();
            }
        }

        public SparkChartSettingsViewModel SparkChartSettingsViewModel { get; }

        public string Version { get; }

        public ContactFormCommand ContactFormCommand { get; }
    }
}
