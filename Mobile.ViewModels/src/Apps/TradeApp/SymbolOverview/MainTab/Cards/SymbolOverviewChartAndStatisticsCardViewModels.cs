using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Common.Domain.Chart;
using Common.Domain.ChartFrames;
using Common.Domain.TrendBars;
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

    public sealed class SymbolOverviewTradeStatisticsCardViewModel : NotifyPropertyChangedBase, ISymbolOverviewTradeStatisticsCardViewModel
    {
        public SymbolOverviewTradeStatisticsCardViewModel(string name, IReadOnlyList<IServerTradeStatisticItemViewModel> items)
        {
            Name = name;
            Items = items ?? Array.Empty<IServerTradeStatisticItemViewModel>();
        }

        public string Name { get; }

        public IReadOnlyList<IServerTradeStatisticItemViewModel> Items { get; }
    }
}
