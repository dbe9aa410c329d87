using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Chart;
using Common.Domain.ChartFrames;
using Common.Domain.TrendBars;
using Common.Domain.Symbols;
using Common.Domain.TradeStatistics;
using Core.Framework.Extension.Threading;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.EmbeddedChart;
using Mobile.ViewModels.Chart.Settings.Period;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.TradeWatch.Performance.ServerTradeStatistics;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    /// <summary>
    /// The small chart of the symbol with its period button; a tap opens the full-screen chart. Picking
    /// another period makes a new chart, which the card tells of.
    /// </summary>
    public interface ISymbolOverviewChartCardViewModel : INotifyPropertyChanged, IEmbeddedChartViewModel
    {
        /// <summary>The chart shown, null where the screen wires no chart.</summary>
        IChartViewModel ChartViewModel { get; }

        event Action ChartViewModelCreated;
    }

    public sealed class SymbolOverviewChartCardViewModel : NotifyPropertyChangedBase, ISymbolOverviewChartCardViewModel, IDisposable
    {
        private readonly Func<ChartFramePeriod, IChartViewModel> _createChart;

        /// <param name="showFullScreenChart">Opens the chart screen; null while no chart screen is wired (the command is then off).</param>
        /// <param name="createChart">Makes the chart of a period; null: the card shows no chart.</param>
        /// <param name="favorites">The favourite periods: a tap on the period button moves to the next of them.</param>
        /// <param name="navigationService">A long tap on the period button opens the period selector.</param>
        public SymbolOverviewChartCardViewModel(Action showFullScreenChart, Func<ChartFramePeriod, IChartViewModel> createChart = null,
            IFavoriteChartFramePeriodPersistenceService favorites = null, INavigationService navigationService = null)
        {
            _createChart = createChart;
            ShowFullScreenChartCommand = new MobileCommand(() => showFullScreenChart?.Invoke(), () => showFullScreenChart != null);
            SwitchTimeFrameShortTapCommand = new MobileCommand(() =>
            {
                var items = favorites.Items.ToList();
                ChartFramePeriodViewModel.ChartFramePeriod = items[(items.IndexOf(ChartFramePeriodViewModel.ChartFramePeriod) + 1) % items.Count];
            }, () => favorites?.Items.Count > 0);
            SwitchTimeFrameLongTapCommand = new MobileCommand(() => navigationService.Navigate(new PeriodSelectorTabbedViewModel(ChartFramePeriodViewModel, favorites, navigationService)),
                () => favorites != null && navigationService != null);
            ChartFramePeriodViewModel.PropertyChanged += (_, e) => CreateChart();
            CreateChart();
        }

        public IChartViewModel ChartViewModel { get; private set; }

        public event Action ChartViewModelCreated;

        public IChartFramePeriodViewModel ChartFramePeriodViewModel { get; } = new ChartFramePeriodViewModel(new StandardTimeFramePeriod(TimeFrame.Hour));

        public IMobileCommand ShowFullScreenChartCommand { get; }

        public IMobileCommand SwitchTimeFrameShortTapCommand { get; }

        public IMobileCommand SwitchTimeFrameLongTapCommand { get; }

        private void CreateChart()
        {
            if (_createChart == null)
                return;
            (ChartViewModel as IDisposable)?.Dispose();
            ChartViewModel = _createChart(ChartFramePeriodViewModel.ChartFramePeriod);
            RaisePropertyChanged(nameof(ChartViewModel));
            ChartViewModelCreated?.Invoke();
        }

        public void Dispose() => (ChartViewModel as IDisposable)?.Dispose();
    }

    /// <summary>The traders' statistics for the symbol (the card lists them under its name).</summary>
    public interface ISymbolOverviewTradeStatisticsCardViewModel : INotifyPropertyChanged
    {
        string Name { get; }

        IReadOnlyList<IServerTradeStatisticItemViewModel> Items { get; }
    }

    /// <summary>The account's statistics on the symbol, asked for as the card is made: a row each, its value formatted by its type.</summary>
    public sealed class SymbolOverviewTradeStatisticsCardViewModel : NotifyPropertyChangedBase, ISymbolOverviewTradeStatisticsCardViewModel
    {
        public SymbolOverviewTradeStatisticsCardViewModel(ISymbol symbol, ITradeStatisticsRepository repository, IUIThreadDispatcher uiThread)
        {
            Name = symbol.Name;
            _ = LoadAsync(symbol, repository, uiThread);
        }

        public string Name { get; }

        public IReadOnlyList<IServerTradeStatisticItemViewModel> Items { get; private set; } = Array.Empty<IServerTradeStatisticItemViewModel>();

        private async Task LoadAsync(ISymbol symbol, ITradeStatisticsRepository repository, IUIThreadDispatcher uiThread)
        {
            var items = await repository.GetAsync(symbol);
            if (items == null)
                return;
            // The list lays the rows out on the UI thread.
            uiThread.ExecuteAsync(() =>
            {
                Items = items.Select(i => new ServerTradeStatisticItemViewModel(i.Name, Format(i))).ToList();
                RaisePropertyChanged(nameof(Items));
            });
        }

        public static string Format(TradeStatisticItem item)
        {
            var culture = CultureInfo.CurrentCulture;
            switch (item.Type)
            {
                case TradeStatisticItemType.Integer:
                    return item.All.ToString("N0", culture);
                case TradeStatisticItemType.Percent:
                    return item.All.ToString("N2", culture) + "%";
                case TradeStatisticItemType.TotalTime:
                    return TimeSpan.FromSeconds((double) item.All).ToString(item.All >= 86400 ? @"d\.hh\:mm\:ss" : @"hh\:mm\:ss", CultureInfo.InvariantCulture);
                case TradeStatisticItemType.MoneyWithUsdSignAsPrefix:
                    return "$" + item.All.ToString("N2", culture);
                case TradeStatisticItemType.MoneyWithPrecisionOfDepositAsset:
                    return item.All.ToString("N" + item.MoneyDigits, culture);
                case TradeStatisticItemType.MoneyWithPrecision8:
                    return item.All.ToString("N8", culture);
                default:
                    return item.All.ToString("N2", culture);
            }
        }
    }
}
