/*
 * View models for the bottom sheet the chart shows for a BBSP target. A sheet wraps a content view
 * model whose type is given by a type parameter. The content base builds the header from the
 * target's data and symbol, turns the given showDetails action into the header's command and keeps
 * the settings adapter. Neutral content adds the resistance and support prices, and long or short
 * content adds a trade panel supplied by the caller. The settings adapter reads
 * DisplayAllSupportResistances from the target settings each time it is asked.
 */
using System;
using Common.Domain.Symbols;
using Common.Domain.Trading.Signals.Bbsp;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Targets.Bbsp.Details;
using Mobile.ViewModels.Chart.Targets.Bbsp.Details.Neutral;
using Mobile.ViewModels.Chart.Targets.Common.Trade;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets
{
    /// <summary>
    /// Covariant in T, so a sheet of neutral content can be used wherever a sheet of a base type or
    /// interface of that content is expected.
    /// </summary>
    public interface IBbspTargetChartSheetViewModel<out T> : System.ComponentModel.INotifyPropertyChanged
    {
        T ContentViewModel { get; }
    }

    /// <summary>Whether the chart shows all of a target's levels (read from the targets' settings).</summary>
    public sealed class BbspTargetSettingsViewModel
    {
        private readonly TradingCentral.Settings.TargetSettingsViewModel _settings;

        /// <summary>
        /// Keeps the settings object instead of copying the flag, so DisplayAllLevels reflects
        /// changes made to the settings later.
        /// </summary>
        public BbspTargetSettingsViewModel(TradingCentral.Settings.TargetSettingsViewModel settings) => _settings = settings;

        public bool DisplayAllLevels => _settings.DisplayAllSupportResistances;
    }

    /// <summary>The chart's sheet of a target: its content (header, levels, trade panel).</summary>
    public sealed class BbspTargetChartSheetViewModel<T> : NotifyPropertyChangedBase, IBbspTargetChartSheetViewModel<T>
    {
        /// <summary>
        /// The content is fixed at construction, and no member of this class raises a change for
        /// it.
        /// </summary>
        public BbspTargetChartSheetViewModel(T contentViewModel) => ContentViewModel = contentViewModel;

        public T ContentViewModel { get; }
    }

    /// <summary>What the sheets of every target show: its header (tap for its page) and the levels setting.</summary>
    public abstract class BbspTargetChartSheetContentViewModelBase
    {
        protected BbspTargetChartSheetContentViewModelBase(IBbspTarget target, ISymbol symbol, BbspTargetSettingsViewModel settings, Action showDetails)
        {
            // The header copies its texts from target.Data at this moment, so it shows the target
            // as it was when the sheet was built. Its command runs showDetails.
            HeaderViewModel = new BbspTargetHeaderViewModel(target.Data, symbol, new MobileCommand(showDetails));
            SettingsViewModel = settings;
        }

        public BbspTargetHeaderViewModel HeaderViewModel { get; }
        public BbspTargetSettingsViewModel SettingsViewModel { get; }
    }
}

namespace Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.Neutral
{
    public interface IBbspNeutralTargetChartSheetContentViewModel
    {
        BbspTargetHeaderViewModel HeaderViewModel { get; }
        BbspNeutralPricesViewModel PricesViewModel { get; }
        BbspTargetSettingsViewModel SettingsViewModel { get; }
    }

    /// <summary>The sheet of a neutral target: its nearest resistance and support.</summary>
    public sealed class BbspNeutralTargetChartSheetContentViewModel : BbspTargetChartSheetContentViewModelBase, IBbspNeutralTargetChartSheetContentViewModel
    {
        public BbspNeutralTargetChartSheetContentViewModel(IBbspTarget target, ISymbol symbol, BbspTargetSettingsViewModel settings, Action showDetails)
            : base(target, symbol, settings, showDetails)
        {
            // The prices are formatted once here from the current data. Any level the target does
            // not give shows as "-".
            PricesViewModel = new BbspNeutralPricesViewModel(target.Data, symbol);
        }

        public BbspNeutralPricesViewModel PricesViewModel { get; }
    }
}

namespace Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.LongShort
{
    public interface IBbspLongShortTargetChartSheetContentViewModel
    {
        BbspTargetHeaderViewModel HeaderViewModel { get; }
        BbspTargetSettingsViewModel SettingsViewModel { get; }
        ITargetTradeViewModel TradeViewModel { get; }
    }

    /// <summary>The sheet of a long or short target: its header and a way to trade it.</summary>
    public sealed class BbspLongShortTargetChartSheetContentViewModel : BbspTargetChartSheetContentViewModelBase, IBbspLongShortTargetChartSheetContentViewModel
    {
        public BbspLongShortTargetChartSheetContentViewModel(IBbspTarget target, ISymbol symbol, BbspTargetSettingsViewModel settings, Action showDetails, ITargetTradeViewModel tradeViewModel)
            : base(target, symbol, settings, showDetails)
        {
            // The trade panel is supplied by the caller rather than built here, unlike the header
            // and the prices.
            TradeViewModel = tradeViewModel;
        }

        public ITargetTradeViewModel TradeViewModel { get; }
    }
}
