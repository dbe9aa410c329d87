/*
 * Backs the quick trade settings tab and its protections with no cached state: every property
 * reads the settings storage on each get and writes it on set, under keys that start with
 * QuickTrade., so instances over one storage see the same values. The tab gives the stop loss and
 * take profit 10 pips as their default. It keeps the market range in step by writing its value and
 * switch back on every property change. Whether quick trade may be on follows the current trader
 * account, and the derived tab adds one more stored switch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Symbols;
using Common.Domain.Trading.Protection;
using Common.Domain.User;
using Mobile.Infrastructure.PlatformSpecificSettings;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Controls.Base.MarketRange;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Settings.QuickTrade
{
    public interface IGenericQuickTradeSettingsTabViewModel : ITabViewModel
    {
        bool IsQuickTradeModeEnabled { get; set; }
        bool IsQuickTradeModeAllowed { get; }
        IMarketRangeViewModel MarketRangeViewModel { get; }
        IStopLossViewModel StopLossViewModel { get; }
        IProtectionViewModel TakeProfitViewModel { get; }
        string ModeDescription { get; }
        string AgreementHeader { get; }
        string BrokerName { get; }
        IReadOnlyList<IListOptionViewModelWithValue<QuickTradeMode>> ModeOptions { get; }
        IListOptionViewModelWithValue<QuickTradeMode> SelectedMode { get; set; }
    }

    /// <summary>
    /// A default protection of quick trade orders, in pips, kept in the settings under its key.
    /// Switched on it needs a positive distance.
    /// </summary>
    public class QuickTradeProtectionViewModel : NotifyPropertyChangedBase, IProtectionViewModel
    {
        /// <summary>
        /// Key is the prefix of this protection's entries: with QuickTrade.StopLoss, the pips sit
        /// under QuickTrade.StopLoss.Pips and the switch under QuickTrade.StopLoss.Enabled.
        /// </summary>
        protected readonly IPlatformSpecificSettingsStorage Storage;
        protected readonly string Key;

        public QuickTradeProtectionViewModel(IPlatformSpecificSettingsStorage storage, string key, decimal pipsDefaultValue)
        {
            Storage = storage;
            Key = key;
            PipsDefaultValue = pipsDefaultValue;
        }

        public ValidationErrors Errors { get; } = new ValidationErrors();

        public bool IsEnabled
        {
            get => Storage.GetBoolean(Key + ".Enabled") ?? false;
            set
            {
                // A missing entry reads as off; the setter writes and validates only on a real
                // change.
                if (IsEnabled == value)
                    return;
                Storage.SetBoolean(Key + ".Enabled", value);
                RaisePropertyChanged();
                Validate();
            }
        }

        public decimal PipsValue
        {
            // Parsed with the invariant culture, so a stored "12.5" reads as 12.5, and a missing
            // or unreadable entry reads as the default, e.g. 10.
            get => decimal.TryParse(Storage.GetString(Key + ".Pips"), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out var pips) ? pips : PipsDefaultValue;
            set
            {
                // Compared with what the getter gives, default included, so setting 10 when
                // nothing is stored and the default is 10 writes nothing.
                if (PipsValue == value)
                    return;
                Storage.SetString(Key + ".Pips", value.ToString(System.Globalization.CultureInfo.InvariantCulture));
                RaisePropertyChanged();
                Validate();
            }
        }

        public decimal PipsDefaultValue { get; }

        /// <summary>
        /// Runs only after IsEnabled or PipsValue is set, so Errors reflect the stored values only
        /// from then on. When switched on with 0 or less, PipsValue gets the required-field error;
        /// any other case sets null, which clears it.
        /// </summary>
        private void Validate() => Errors[nameof(PipsValue)] = IsEnabled && PipsValue <= 0 ? MobileStrings.ActivateAccount_FieldIsRequired : null;
    }

    /// <summary>The default stop loss of quick trade orders with its trailing flag and trigger side.</summary>
    public sealed class QuickTradeStopLossViewModel : QuickTradeProtectionViewModel, IStopLossViewModel
    {
        public QuickTradeStopLossViewModel(IPlatformSpecificSettingsStorage storage, string key, decimal pipsDefaultValue) : base(storage, key, pipsDefaultValue)
        {
        }

        public IReadOnlyList<IListOptionViewModelWithValue<OrderTriggerMethod>> TriggerMethods => TriggerMethodOptions.All;

        public IListOptionViewModelWithValue<OrderTriggerMethod> SelectedTriggerMethod
        {
            // Parsed by member name, case-sensitive; a missing or unknown entry reads as Trade.
            get => TriggerMethodOptions.Of(Enum.TryParse<OrderTriggerMethod>(Storage.GetString(Key + ".Trigger"), out var method) ? method : OrderTriggerMethod.Trade);
            set
            {
                // A null choice is stored as Trade, and the value is written and raised even when
                // unchanged.
                Storage.SetString(Key + ".Trigger", (value?.Value ?? OrderTriggerMethod.Trade).ToString());
                RaisePropertyChanged();
            }
        }

        public bool IsTrailingStopLoss
        {
            // A missing entry reads as off; the setter writes and raises on every call.
            get => Storage.GetBoolean(Key + ".Trailing") ?? false;
            set
            {
                Storage.SetBoolean(Key + ".Trailing", value);
                RaisePropertyChanged();
            }
        }
    }

    /// <summary>
    /// The quick trade tab of the settings: quick trade on or off (not for limited risk accounts),
    /// its tap mode, the market range and the default protections of its orders. Everything is
    /// kept in the app's settings.
    /// </summary>
    public class GenericQuickTradeSettingsTabViewModel : NotifyPropertyChangedBase, IGenericQuickTradeSettingsTabViewModel
    {
        private const string KeyPrefix = "QuickTrade.";
        private const decimal MaxMarketRangePips = 100;

        protected readonly IPlatformSpecificSettingsStorage Storage;
        private readonly ICurrentTraderAccountProvider _currentTraderAccountProvider;

        public GenericQuickTradeSettingsTabViewModel(string title, string brokerName, IPlatformSpecificSettingsStorage storage,
            ICurrentTraderAccountProvider currentTraderAccountProvider)
        {
            Title = title;
            BrokerName = brokerName;
            Storage = storage;
            _currentTraderAccountProvider = currentTraderAccountProvider;
            // The mode options are fixed, and index 1, double tap, is what SelectedMode falls back
            // to.
            ModeOptions = new IListOptionViewModelWithValue<QuickTradeMode>[]
            {
                new ListOptionViewModelWithValue<QuickTradeMode>(QuickTradeMode.SingleTap, "Single tap"),
                new ListOptionViewModelWithValue<QuickTradeMode>(QuickTradeMode.DoubleTap, "Double tap")
            };
            var marketRange = new MarketRangeViewModel(new DigitsInfo(1), 0, MaxMarketRangePips);
            // The stored value and switch are loaded before the handler below is attached, so
            // loading writes nothing back; an unreadable value leaves the range's own starting
            // value.
            if (decimal.TryParse(storage.GetString(KeyPrefix + "MarketRange"), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out var range))
                marketRange.Value = range;
            marketRange.IsEnabled = storage.GetBoolean(KeyPrefix + "MarketRange.Enabled") ?? false;
            // Any property change of the range writes both entries, whichever of them changed.
            marketRange.PropertyChanged += (s, e) =>
            {
                storage.SetString(KeyPrefix + "MarketRange", marketRange.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
                storage.SetBoolean(KeyPrefix + "MarketRange.Enabled", marketRange.IsEnabled);
            };
            MarketRangeViewModel = marketRange;
            StopLossViewModel = new QuickTradeStopLossViewModel(storage, KeyPrefix + "StopLoss", 10);
            TakeProfitViewModel = new QuickTradeProtectionViewModel(storage, KeyPrefix + "TakeProfit", 10);
            _currentTraderAccountProvider.CurrentTraderAccountChanged += () => RaisePropertyChanged(nameof(IsQuickTradeModeAllowed));
        }

        public string Title { get; }

        public string BrokerName { get; }

        /// <summary>
        /// The bold header that QuickTradeSettingsAgreementCombiner puts before the disclaimer, which it formats with the
        /// broker's name itself; the strings hold no header of the disclaimer's own, so it is "Note" (a choice).
        /// </summary>
        public string AgreementHeader => MobileStrings.Note;

        /// <summary>Quick trade stays off for limited risk accounts.</summary>
        public bool IsQuickTradeModeAllowed => _currentTraderAccountProvider.CurrentTraderAccount?.IsLimitedRisk != true;

        /// <summary>
        /// Also allowed when there is no current account, since a null IsLimitedRisk is not true.
        /// While not allowed, this reads false and set is ignored, but a stored true is kept and
        /// shows again once an account allows it.
        /// </summary>
        public bool IsQuickTradeModeEnabled
        {
            get => IsQuickTradeModeAllowed && (Storage.GetBoolean(KeyPrefix + "Enabled") ?? false);
            set
            {
                if (!IsQuickTradeModeAllowed || IsQuickTradeModeEnabled == value)
                    return;
                Storage.SetBoolean(KeyPrefix + "Enabled", value);
                RaisePropertyChanged();
            }
        }

        public IMarketRangeViewModel MarketRangeViewModel { get; }

        public IStopLossViewModel StopLossViewModel { get; }

        public IProtectionViewModel TakeProfitViewModel { get; }

        public IReadOnlyList<IListOptionViewModelWithValue<QuickTradeMode>> ModeOptions { get; }

        public IListOptionViewModelWithValue<QuickTradeMode> SelectedMode
        {
            // Matches the stored text against each option's enum name; a missing or unknown entry
            // gives ModeOptions[1], double tap.
            get => ModeOptions.FirstOrDefault(o => o.Value.ToString() == Storage.GetString(KeyPrefix + "Mode")) ?? ModeOptions[1];
            set
            {
                // Null and the current mode are ignored; a change also raises ModeDescription,
                // which is derived from the mode.
                if (value == null || value.Value == SelectedMode.Value)
                    return;
                Storage.SetString(KeyPrefix + "Mode", value.Value.ToString());
                RaisePropertyChanged();
                RaisePropertyChanged(nameof(ModeDescription));
            }
        }

        public string ModeDescription => SelectedMode.Value == QuickTradeMode.SingleTap
            ? "Orders are sent at the first tap on a trade button."
            : "Orders are sent at the second tap on a trade button.";
    }
}

namespace Mobile.ViewModels.Settings.QuickTrade.Elronex
{
    public interface IElronexQuickTradeSettingsTabViewModel : IGenericQuickTradeSettingsTabViewModel
    {
        bool IsMarketOrderEnabled { get; set; }
    }

    /// <summary>The quick trade tab with the choice of market orders (including the orders that close positions).</summary>
    public sealed class ElronexQuickTradeSettingsTabViewModel : GenericQuickTradeSettingsTabViewModel, IElronexQuickTradeSettingsTabViewModel
    {
        public ElronexQuickTradeSettingsTabViewModel(string title, string brokerName, IPlatformSpecificSettingsStorage storage,
            ICurrentTraderAccountProvider currentTraderAccountProvider)
            : base(title, brokerName, storage, currentTraderAccountProvider)
        {
        }

        public bool IsMarketOrderEnabled
        {
            // A missing entry reads as on, unlike the other switches here. The key carries the
            // same QuickTrade. prefix as the base tab's entries, and the setter writes and raises
            // on every call.
            get => Storage.GetBoolean("QuickTrade.MarketOrder") ?? true;
            set
            {
                Storage.SetBoolean("QuickTrade.MarketOrder", value);
                RaisePropertyChanged();
            }
        }
    }
}
