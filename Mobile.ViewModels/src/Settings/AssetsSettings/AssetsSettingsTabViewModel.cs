using System.Collections.Generic;
using System.Linq;
using Mobile.Infrastructure.PlatformSpecificSettings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Services.AssetClass;

namespace Mobile.ViewModels.Settings.AssetsSettings
{
    /// <summary>
    /// One asset class and how it is traded; the choice is saved under the asset class's name.
    /// </summary>
    public sealed class AssetClassSettingsViewModel : NotifyPropertyChangedBase
    {
        private readonly IPlatformSpecificSettingsStorage _storage;
        private IListOptionViewModelWithValue<AssetClassTradingMode> _selectedTradingOption;

        public AssetClassSettingsViewModel(string name, IReadOnlyList<IListOptionViewModelWithValue<AssetClassTradingMode>> allowedTradingModes,
            IPlatformSpecificSettingsStorage storage)
        {
            _storage = storage;
            Name = name;
            AllowedTradingModes = allowedTradingModes;
            var saved = storage.GetString(StorageKey);
            _selectedTradingOption = allowedTradingModes.FirstOrDefault(o => o.Value.ToString() == saved) ?? allowedTradingModes.FirstOrDefault();
        }

        public string Name { get; }

        public IReadOnlyList<IListOptionViewModelWithValue<AssetClassTradingMode>> AllowedTradingModes { get; }

        public IListOptionViewModelWithValue<AssetClassTradingMode> SelectedTradingOption
        {
            get => _selectedTradingOption;
            set
            {
                if (value == null || !SetProperty(ref _selectedTradingOption, value))
                    return;
                _storage.SetString(StorageKey, value.Value.ToString());
            }
        }

        private string StorageKey => "AssetClassTradingMode." + Name;
    }

    /// <summary>The assets tab of the settings: the asset classes and their trading modes.</summary>
    public sealed class AssetsSettingsTabViewModel : NotifyPropertyChangedBase, ITabViewModel
    {
        public AssetsSettingsTabViewModel(string title, IReadOnlyList<AssetClassSettingsViewModel> assets)
        {
            Title = title;
            Assets = assets;
        }

        public string Title { get; }

        public IReadOnlyList<AssetClassSettingsViewModel> Assets { get; }
    }
}
