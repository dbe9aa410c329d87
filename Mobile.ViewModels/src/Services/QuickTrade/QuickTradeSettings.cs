using System.Globalization;
using Common.Domain.Protection;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Traders;
using Common.Domain.Trading.Parameters;
using Common.Domain.User;
using Core.Container.Attributes;
using Mobile.Infrastructure.PlatformSpecificSettings;
using Mobile.ViewModels.Services.AssetClass;
using Mobile.ViewModels.Settings.QuickTrade;

namespace Mobile.ViewModels.Services.QuickTrade
{
    /// <summary>
    /// The quick trade settings as the settings' Quick trade and Assets tabs keep them, read by the screens made after a change
    /// and by the orders they send.
    /// </summary>
    [Export(typeof(QuickTradeSettings))]
    public sealed class QuickTradeSettings
    {
        private readonly IPlatformSpecificSettingsStorage _storage;
        private readonly GenericQuickTradeSettingsTabViewModel _tab;

        public QuickTradeSettings(IPlatformSpecificSettingsStorage storage, ICurrentTraderAccountProvider currentTraderAccountProvider)
        {
            _storage = storage;
            _tab = new GenericQuickTradeSettingsTabViewModel(null, null, storage, currentTraderAccountProvider);
        }

        /// <summary>Quick trade is on (and allowed) and the symbol's asset class is set to Quick trade.</summary>
        public bool IsQuickTrade(ISymbol symbol) => _tab.IsQuickTradeModeEnabled
            && _storage.GetString("AssetClassTradingMode." + symbol.AssetClass?.Name) == nameof(AssetClassTradingMode.QuickTrade);

        /// <summary>A trade button sends at the first tap while quick trade is on in Single tap mode, else at the second.</summary>
        public TapTradeMode TapTradeMode =>
            _tab.IsQuickTradeModeEnabled && _tab.SelectedMode.Value == QuickTradeMode.SingleTap ? TapTradeMode.Instant : TapTradeMode.DoubleTap;

        /// <summary>A quick trade market order with the tab's market range, stop loss and take profit where they are on.</summary>
        public MarketOrderParameter MarketOrder(string methodName, TradeSide side, ISymbol symbol, Size size)
        {
            var parameter = _storage.GetBoolean("QuickTrade.MarketRange.Enabled") == true
                && decimal.TryParse(_storage.GetString("QuickTrade.MarketRange"), NumberStyles.Number, CultureInfo.InvariantCulture, out var range)
                ? new MarketRangeOrderParameter(methodName, side, symbol, size, VwapCalculationMode.LiveData, range)
                : new MarketOrderParameter(methodName, side, symbol, size, VwapCalculationMode.LiveData);
            var stopLoss = _tab.StopLossViewModel;
            parameter.StopLoss = stopLoss.IsEnabled
                ? new RelativeStopLoss(stopLoss.PipsValue, stopLoss.SelectedTriggerMethod.Value, stopLoss.IsTrailingStopLoss, false) : null;
            parameter.TakeProfitProtection = _tab.TakeProfitViewModel.IsEnabled ? _tab.TakeProfitViewModel.PipsValue : null;
            return parameter;
        }
    }
}
