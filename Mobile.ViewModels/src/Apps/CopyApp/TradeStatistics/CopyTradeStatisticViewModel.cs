/*
 * Shows a strategy's or an investment's trade statistics for one selectable period. The caller
 * supplies the loader and a function giving the all-time start. Each reload turns the current
 * period into a start date, awaits the loader and re-raises every property. Every value reads the
 * loaded statistic's All figure and falls back to null or a dash until the first load finishes or
 * when a figure is missing. Durations drop the day part below 86400 seconds, so 3725 seconds reads
 * 01:02:05 and 90061 seconds reads 1.01:01:01.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using Common.Domain.Copy.Roi;
using Common.Domain.Statistic;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.CopyApp.TradeStatistics
{
    /// <summary>Trade statistics of a strategy or an investment over a period.</summary>
    public interface ICopyTradeStatisticViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        string StatisticPeriodLabel { get; }
        string DepositCurrency { get; }
        decimal? NetProfit { get; }
        string NetProfitFormatted { get; }
        decimal? LargestWinningTrade { get; }
        string LargestWinningTradeFormatted { get; }
        decimal? LargestLosingTrade { get; }
        string LargestLosingTradeFormatted { get; }
        decimal? AverageTrade { get; }
        string AverageTradeFormatted { get; }
        decimal? MaxBalanceDrawdown { get; }
        bool IsMaxBalanceDrawdownValueVisible { get; }
        bool IsMaxBalanceDrawdownLabelVisible { get; }
        decimal? TotalTrades { get; }
        decimal? WinningTrades { get; }
        decimal? LosingTrades { get; }
        decimal? SharpeRatio { get; }
        decimal? SortinoRatio { get; }
        decimal? TotalPipsWon { get; }
        decimal? AveragePipsWonPerTrade { get; }
        string ProfitFactorFormatted { get; }
        string CommissionFormatted { get; }
        string AverageTradeDuration { get; }
        string UsdVolumeTraded { get; }
    }

    /// <summary>
    /// Loads the statistics from the given period's start; changing the period steps to the next one
    /// (All, 1 day, 1 week, ... back to All) and reloads.
    /// </summary>
    public sealed class CopyTradeStatisticViewModel : NotifyPropertyChangedBase, ICopyTradeStatisticViewModel
    {
        /// <summary>
        /// Given the first day to include, returns the aggregated statistic for that start.
        /// </summary>
        private readonly Func<DateTime, Task<IAggregatedSymbolDayStatistic>> _load;
        /// <summary>
        /// A function rather than a value, so the all-time start is read afresh at each reload.
        /// </summary>
        private readonly Func<DateTime> _allTimeStart;
        private readonly int _digits;
        private IAggregatedSymbolDayStatistic _statistic;
        private TradeStatisticPeriod _period;

        public CopyTradeStatisticViewModel(string depositCurrency, int digits, Func<DateTime> allTimeStart, Func<DateTime, Task<IAggregatedSymbolDayStatistic>> load)
        {
            DepositCurrency = depositCurrency;
            _digits = digits;
            _allTimeStart = allTimeStart;
            _load = load;
            // Steps the period by one and wraps after seven values: 6 + 1 = 7, and 7 % 7 = 0.
            // Assigning through Period makes the setter relabel and reload.
            ChangeStatisticPeriodCommand = new MobileCommand(() => Period = (TradeStatisticPeriod)(((int)_period + 1) % 7));
            // Starts the first load without awaiting it; the statistic stays null until it
            // finishes.
            _ = ReloadAsync();
        }

        public IMobileCommand ChangeStatisticPeriodCommand { get; }

        public TradeStatisticPeriod Period
        {
            get => _period;
            set
            {
                // Setting the same period again neither notifies nor reloads.
                if (!SetProperty(ref _period, value))
                    return;
                RaisePropertyChanged(nameof(StatisticPeriodLabel));
                _ = ReloadAsync();
            }
        }

        public string StatisticPeriodLabel => _period.ToString();
        public string DepositCurrency { get; }
        public decimal? NetProfit => _statistic?.NetProfit?.All;
        /// <summary>
        /// The dash appears whenever the formatter returns null, as it does for a missing figure.
        /// </summary>
        public string NetProfitFormatted => CopyFormat.Money(NetProfit, _digits) ?? "-";
        public decimal? LargestWinningTrade => _statistic?.LargestWinningTrade?.All;
        public string LargestWinningTradeFormatted => CopyFormat.Money(LargestWinningTrade, _digits) ?? "-";
        public decimal? LargestLosingTrade => _statistic?.LargestLosingTrade?.All;
        public string LargestLosingTradeFormatted => CopyFormat.Money(LargestLosingTrade, _digits) ?? "-";
        public decimal? AverageTrade => _statistic?.AverageTrade?.All;
        public string AverageTradeFormatted => CopyFormat.Money(AverageTrade, _digits) ?? "-";
        public decimal? MaxBalanceDrawdown => _statistic?.MaxBalanceDrawdown?.All;
        /// <summary>
        /// With no drawdown figure, the value hides while its label stays visible.
        /// </summary>
        public bool IsMaxBalanceDrawdownValueVisible => MaxBalanceDrawdown != null;
        public bool IsMaxBalanceDrawdownLabelVisible => true;
        public decimal? TotalTrades => _statistic?.TotalTrades?.All;
        public decimal? WinningTrades => _statistic?.WinningTrades?.All;
        public decimal? LosingTrades => _statistic?.LosingTrades?.All;
        public decimal? SharpeRatio => _statistic?.SharpeRatioAll;
        public decimal? SortinoRatio => _statistic?.SortinoRatioAll;
        public decimal? TotalPipsWon => _statistic?.TotalPipsWon?.All;
        public decimal? AveragePipsWonPerTrade => _statistic?.AveragePipsWonPerTrade?.All;
        /// <summary>
        /// The profit factor is a plain number with two decimals in the current culture, not money.
        /// </summary>
        public string ProfitFactorFormatted => _statistic?.ProfitFactor?.All?.ToString("N2", CultureInfo.CurrentCulture) ?? "-";
        public string CommissionFormatted => CopyFormat.Money(_statistic?.Commission?.All, _digits) ?? "-";

        /// <summary>The average time a trade stays open, as d.hh:mm:ss (days only when there are any).</summary>
        public string AverageTradeDuration => _statistic?.AverageTradeDurationInSeconds?.All is decimal seconds
            ? TimeSpan.FromSeconds((double)seconds).ToString(seconds >= 86400 ? @"d\.hh\:mm\:ss" : @"hh\:mm\:ss", CultureInfo.InvariantCulture) : "-";

        /// <summary>
        /// Volume is always shown in USD with two decimals, whatever the deposit currency.
        /// </summary>
        public string UsdVolumeTraded => _statistic?.UsdVolumeTraded?.All is decimal volume ? CopyFormat.Money(volume, 2, "USD") : "-";

        /// <summary>The first day the period covers, counted back from today (UTC).</summary>
        public static DateTime PeriodStart(TradeStatisticPeriod period, DateTime nowUtc, DateTime allTimeStart) => period switch
        {
            TradeStatisticPeriod.OneDay => nowUtc.Date.AddDays(-1),
            TradeStatisticPeriod.OneWeek => nowUtc.Date.AddDays(-7),
            TradeStatisticPeriod.OneMonth => nowUtc.Date.AddMonths(-1),
            TradeStatisticPeriod.ThreeMonths => nowUtc.Date.AddMonths(-3),
            TradeStatisticPeriod.SixMonths => nowUtc.Date.AddMonths(-6),
            TradeStatisticPeriod.OneYear => nowUtc.Date.AddYears(-1),
            _ => allTimeStart
        };

        public async Task ReloadAsync()
        {
            // PeriodStart counts back from midnight UTC today, not from the current time: OneWeek
            // gives today's date minus seven days at 00:00 at any hour of the day. The month steps
            // use AddMonths, which clamps the day to the end of a shorter month. Any other period,
            // All included, uses the supplied all-time start.
            _statistic = await _load(PeriodStart(_period, DateTime.UtcNow, _allTimeStart()));
            // After a load every property may differ, so all of them are refreshed through the
            // empty name.
            RaisePropertyChanged(string.Empty);
        }
    }
}
