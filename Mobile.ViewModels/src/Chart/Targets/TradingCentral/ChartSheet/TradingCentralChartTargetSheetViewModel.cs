/*
 * Builds the chart's action sheet for one market idea. The constructor turns the target and symbol
 * into display strings once and wraps the two given callbacks as commands. The thin sheet view
 * model only carries that content, so a later target update does not change an open sheet.
 */
using System;
using Common.Domain.Symbols;
using Common.Domain.Trading.Signals;
using Common.Domain.Trading.Signals.Common;
using Common.Domain.User;
using Core.Binding.Core;
using Mobile.ViewModels.Chart.Targets.Common.Trade;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral.ChartSheet
{
    public interface ITradingCentralChartTargetSheetViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        TargetActionSheetContentViewModel TargetActionSheetContentViewModel { get; }
    }

    /// <summary>The chart's sheet of a market idea: its term, symbol and target, time, links to its page and settings, and a trade panel.</summary>
    public sealed class TargetActionSheetContentViewModel
    {
        public TargetActionSheetContentViewModel(ITradingCentralTarget target, ISymbol symbol, ITargetTradeViewModel tradeViewModel,
            Action showDetails, Action showSettings, IUserTimeOffsetService userTime = null)
        {
            // Every term other than Intraday reads as short term.
            TargetTermString = target.Term == TargetTerm.Intraday ? "Intraday" : "Short term";
            // With no target price, this is only the symbol name. Otherwise the price is formatted
            // by the symbol's digits info, or in invariant culture when there is none (e.g.
            // "1.2345").
            SymbolNameAndTargetPrice = target.TargetPrice == null
                ? symbol?.Name
                : $"{symbol?.Name} {symbol?.DigitsInfo?.FormatPrice(target.TargetPrice.Value) ?? target.TargetPrice.Value.ToString(System.Globalization.CultureInfo.InvariantCulture)}";
            // The time is converted only when a user-time service is given; otherwise the UTC
            // publish time is shown as it stands.
            UserDateTimeString = (userTime?.UtcToUserTime(target.UtcPublishTime) ?? target.UtcPublishTime).ToString("HH:mm dd.MM.yyyy");
            TradeViewModel = tradeViewModel;
            // Each command runs its callback exactly as given; the sheet adds no checks.
            ShowDetailsCommand = new MobileCommand(showDetails);
            ShowSettingsCommand = new MobileCommand(showSettings);
        }

        public string TargetTermString { get; }
        public string SymbolNameAndTargetPrice { get; }
        public string UserDateTimeString { get; }
        public ITargetTradeViewModel TradeViewModel { get; }
        public IMobileCommand ShowDetailsCommand { get; }
        public IMobileCommand ShowSettingsCommand { get; }
    }

    public sealed class TradingCentralChartTargetSheetViewModel : Mobile.ViewModels.Base.NotifyPropertyChangedBase, ITradingCentralChartTargetSheetViewModel
    {
        public TradingCentralChartTargetSheetViewModel(TargetActionSheetContentViewModel content) => TargetActionSheetContentViewModel = content;

        public TargetActionSheetContentViewModel TargetActionSheetContentViewModel { get; }
    }
}
