/*
 * These are the strategy page's tab contents. The description tab shows the provider's HTML text
 * and re-reads it whenever the strategy raises Updated. The overview tab's cards are also here:
 * the details card wraps the main details view model, and the trade statistic card forwards to one
 * shared statistic view model. The followers card starts loading the followers statistic in its
 * constructor. It then averages the daily copier counts of the last three calendar months with
 * LastMonths, scales each average against the highest one and raises one notification covering
 * every property.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Copy.StrategyProviders;
using Core.Binding.Core;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using Mobile.ViewModels.Apps.CopyApp.TradeStatistics;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Description
{
    public interface IStrategyProviderDescriptionTabViewModel : ITabViewModel, System.ComponentModel.INotifyPropertyChanged
    {
        string DescriptionAsHtml { get; }
    }

    /// <summary>The provider's own description of the strategy (HTML).</summary>
    public sealed class StrategyProviderDescriptionTabViewModel : NotifyPropertyChangedBase, IStrategyProviderDescriptionTabViewModel
    {
        private readonly IStrategyProvider _strategyProvider;

        public StrategyProviderDescriptionTabViewModel(IStrategyProvider strategyProvider)
        {
            _strategyProvider = strategyProvider;
            // Each Updated triggers a re-read; while Details is null the description is null.
            _strategyProvider.Updated += () => RaisePropertyChanged(nameof(DescriptionAsHtml));
        }

        public string Title => MobileStrings.Description;
        public string DescriptionAsHtml => _strategyProvider.Details?.Description;
    }
}

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    /// <summary>Which chart the ROI card shows.</summary>
    public enum RoiCardMode
    {
        Roi,
        Equity,

        // The strategy page's card names the same two tabs as tiles.
        TileRoi = Roi,
        /// <summary>
        /// Like TileRoi, this has the same value as its counterpart, so comparisons, switch cases
        /// and dictionary keys treat both names as one value.
        /// </summary>
        TileEquity = Equity
    }

    public interface IStrategyProviderDetailsCardViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        IStrategyProviderMainDetailsViewModel MainDetailsViewModel { get; }
        string UsdCurrencyCode { get; }
    }

    public sealed class StrategyProviderDetailsCardViewModel : NotifyPropertyChangedBase, IStrategyProviderDetailsCardViewModel
    {
        public StrategyProviderDetailsCardViewModel(IStrategyProvider strategyProvider)
        {
            // The main details view model is built from the same strategy and kept for the card's
            // lifetime.
            MainDetailsViewModel = new StrategyProviderMainDetailsViewModel(strategyProvider);
        }

        public IStrategyProviderMainDetailsViewModel MainDetailsViewModel { get; }
        /// <summary>
        /// A fixed code, not taken from the strategy.
        /// </summary>
        public string UsdCurrencyCode => "USD";
    }

    public interface IStrategyProviderTradeStatisticCardViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        IMobileCommand ChangeStatisticPeriodCommand { get; }
        ICopyTradeStatisticViewModel TradeStatisticViewModel { get; }
    }

    /// <summary>
    /// Implements both card interfaces by forwarding to one statistic instance, so a period change
    /// made through either is seen by both.
    /// </summary>
    public sealed class StrategyProviderTradeStatisticCardViewModel : NotifyPropertyChangedBase, IStrategyProviderTradeStatisticCardViewModel,
        Copying.Details.Tabs.Performance.TradeStatisticsCard.IFollowerTradeStatisticCardViewModel
    {
        private readonly CopyTradeStatisticViewModel _statistic;

        public StrategyProviderTradeStatisticCardViewModel(CopyTradeStatisticViewModel statistic)
        {
            _statistic = statistic;
        }

        public IMobileCommand ChangeStatisticPeriodCommand => _statistic.ChangeStatisticPeriodCommand;
        public ICopyTradeStatisticViewModel TradeStatisticViewModel => _statistic;
    }

    public interface IStrategyProviderFollowersChartViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        int Month1Percent { get; }
        string Month1FormattedLabel { get; }
        int Month2Percent { get; }
        string Month2FormattedLabel { get; }
        int Month3Percent { get; }
        string Month3FormattedLabel { get; }
    }

    public interface IStrategyProviderFollowersCardViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        bool IsLoading { get; }
        long? ActiveFollowersCount { get; }
        long? AllTimeFollowersCount { get; }
        string LiveFollowingFundsInUsdFormatted { get; }
        IStrategyProviderFollowersChartViewModel FollowersChartViewModel { get; }
    }

    /// <summary>
    /// The strategy's copiers: active and all-time counts, copying funds, and the average number of
    /// copiers in each of the last three months as bars in percent (the highest month is the full bar).
    /// </summary>
    public sealed class StrategyProviderFollowersCardViewModel : NotifyPropertyChangedBase, IStrategyProviderFollowersCardViewModel, IStrategyProviderFollowersChartViewModel
    {
        private readonly IStrategyProvider _strategyProvider;
        private IStrategyProviderFollowersStatistic _statistic;
        /// <summary>
        /// Three slots, filled oldest month first: in May, index 0 is March and index 2 is May.
        /// </summary>
        private readonly int[] _percents = new int[3];
        private readonly string[] _labels = new string[3];

        public StrategyProviderFollowersCardViewModel(IStrategyProvider strategyProvider, IStrategyProviderFollowersStatisticService service)
        {
            _strategyProvider = strategyProvider;
            // Not awaited: until the load finishes IsLoading is true, the percents are 0 and the
            // labels are null.
            _ = LoadAsync(service);
        }

        /// <summary>
        /// Also stays true if the service returns null; the chart then shows three zero bars with
        /// labels.
        /// </summary>
        public bool IsLoading => _statistic == null;
        public long? ActiveFollowersCount => _statistic?.ActiveFollowersCount;
        public long? AllTimeFollowersCount => _statistic?.AllTimeFollowersCount;
        public string LiveFollowingFundsInUsdFormatted => CopyFormat.Money(_strategyProvider.Details?.MirroringFundsInUsd, 2, "USD");
        /// <summary>
        /// The card is its own chart view model, so the single notification at the end of the load
        /// refreshes both.
        /// </summary>
        public IStrategyProviderFollowersChartViewModel FollowersChartViewModel => this;
        public int Month1Percent => _percents[0];
        public string Month1FormattedLabel => _labels[0];
        public int Month2Percent => _percents[1];
        public string Month2FormattedLabel => _labels[1];
        public int Month3Percent => _percents[2];
        public string Month3FormattedLabel => _labels[2];

        private async Task LoadAsync(IStrategyProviderFollowersStatisticService service)
        {
            _statistic = await service.GetFollowersStatisticAsync(_strategyProvider.Id, PublicCancellationToken.None);
            // A null statistic or chart reaches LastMonths as null and yields three months with an
            // average of 0.
            var months = StrategyProviderFollowersChartMonths.LastMonths(_statistic?.FollowersChart, DateTime.UtcNow, 3);
            double max = 0;
            foreach (var month in months)
                max = Math.Max(max, month.Average);
            for (var i = 0; i < months.Length; i++)
            {
                // The highest average is 100 and the others are scaled to it: averages 10, 20 and
                // 30 give 33, 67 and 100. A max of 0 means no data, and every bar is set to 0
                // instead of dividing by zero.
                _percents[i] = max == 0 ? 0 : (int)Math.Round(months[i].Average * 100 / max);
                // "MMM" is the abbreviated month name in the current culture.
                _labels[i] = months[i].Month.ToString("MMM");
            }

            // An empty property name tells bindings that every property may have changed, covering
            // the counts, funds, percents and labels at once.
            RaisePropertyChanged(string.Empty);
        }
    }

    /// <summary>Averages the chart's daily copier counts per calendar month.</summary>
    public static class StrategyProviderFollowersChartMonths
    {
        public static (DateTime Month, double Average)[] LastMonths(IStrategyProviderFollowersChart chart, DateTime nowUtc, int count)
        {
            var result = new (DateTime, double)[count];
            // Moves back count - 1 months from the first day of the current month: mid-May with
            // count 3 gives the first of March, so the last month is the current one.
            var first = new DateTime(nowUtc.Year, nowUtc.Month, 1).AddMonths(1 - count);
            for (var i = 0; i < count; i++)
            {
                var month = first.AddMonths(i);
                long sum = 0;
                var days = 0;
                // Every month scans all days and keeps those whose UTC year and month match; a
                // null chart scans nothing.
                foreach (var day in chart?.Days ?? Array.Empty<IStrategyProviderFollowersChartDay>())
                {
                    if (day.DayUtc.Year != month.Year || day.DayUtc.Month != month.Month)
                        continue;
                    // The sum is a long, so large daily counts added over a month do not overflow
                    // an int.
                    sum += day.FollowersCount;
                    days++;
                }

                // A month with no days averages 0 rather than NaN; three days with 10, 20 and 30
                // copiers average 20.
                result[i] = (month, days == 0 ? 0 : (double)sum / days);
            }

            return result;
        }
    }
}

namespace Mobile.ViewModels.Apps.CopyApp.Copying.Details.Tabs.Performance.TradeStatisticsCard
{
    /// <summary>
    /// Same members as the strategy's trade statistic card, which implements this too, so one card
    /// object works wherever either interface is expected.
    /// </summary>
    public interface IFollowerTradeStatisticCardViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        IMobileCommand ChangeStatisticPeriodCommand { get; }
        ICopyTradeStatisticViewModel TradeStatisticViewModel { get; }
    }
}
