/*
 * View models for the settings' Assets tab. The tab builds one asset class item per class in the
 * asset class repository, ordered by SortingNumber and then Name, and rebuilds the whole list each
 * time the repository's asset classes raise Changed. Each item reads its saved trading mode from
 * the platform settings storage when it is made and writes the new choice back when its selection
 * changes. QuickTradeSettings reads the same "AssetClassTradingMode." key and compares the stored
 * text with the QuickTrade mode's name.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Symbols;
using Core.Container.Attributes;
using Mobile.Infrastructure.PlatformSpecificSettings;
using Mobile.LocalizedStrings;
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
            // The stored text is matched against each option's enum name. If nothing is saved or
            // no option matches, the first option is chosen (Regular in the tab's list), and
            // nothing is written until the user picks one. An empty list gives null.
            _selectedTradingOption = allowedTradingModes.FirstOrDefault(o => o.Value.ToString() == saved) ?? allowedTradingModes.FirstOrDefault();
        }

        public string Name { get; }

        public IReadOnlyList<IListOptionViewModelWithValue<AssetClassTradingMode>> AllowedTradingModes { get; }

        public IListOptionViewModelWithValue<AssetClassTradingMode> SelectedTradingOption
        {
            get => _selectedTradingOption;
            set
            {
                // A null choice is ignored, and storage is written only when SetProperty reports a
                // change.
                if (value == null || !SetProperty(ref _selectedTradingOption, value))
                    return;
                _storage.SetString(StorageKey, value.Value.ToString());
            }
        }

        /// <summary>
        /// For example, the name "Forex" gives the key "AssetClassTradingMode.Forex".
        /// </summary>
        private string StorageKey => "AssetClassTradingMode." + Name;
    }

    /// <summary>
    /// The assets tab of the settings: the trading server's asset classes (in their order, following the server's list) and
    /// their trading modes, each kept in the app's settings.
    /// </summary>
    [Export(typeof(AssetsSettingsTabViewModel), InstanceKind.PerDependency)]
    public sealed class AssetsSettingsTabViewModel : NotifyPropertyChangedBase, ITabViewModel
    {
        private readonly IAssetClassRepository _assetClasses;
        private readonly IPlatformSpecificSettingsStorage _storage;

        public AssetsSettingsTabViewModel(string title, IAssetClassRepository assetClasses, IPlatformSpecificSettingsStorage storage)
        {
            Title = title;
            _assetClasses = assetClasses;
            _storage = storage;
            // Update runs once now and again on every Changed. It makes new items, so each item
            // rereads its saved choice from storage.
            assetClasses.AssetClasses.Changed += Update;
            Update();
        }

        public string Title { get; }

        public IReadOnlyList<AssetClassSettingsViewModel> Assets { get; private set; }

        private void Update()
        {
            // Chosen (nothing names them): every mode is allowed for every asset class, the regular order screen first.
            Assets = _assetClasses.AssetClasses.OrderBy(c => c.SortingNumber).ThenBy(c => c.Name)
                .Select(c => new AssetClassSettingsViewModel(c.Name, new IListOptionViewModelWithValue<AssetClassTradingMode>[]
                {
                    new ListOptionViewModelWithValue<AssetClassTradingMode>(AssetClassTradingMode.Regular, "Regular"),
                    new ListOptionViewModelWithValue<AssetClassTradingMode>(AssetClassTradingMode.QuickTrade, MobileStrings.QuickTrade)
                }, _storage)).ToList();
            // Assets is replaced by a new list rather than changed in place, so views learn of the
            // rebuild only through this notification.
            RaisePropertyChanged(nameof(Assets));
        }
    }
}
