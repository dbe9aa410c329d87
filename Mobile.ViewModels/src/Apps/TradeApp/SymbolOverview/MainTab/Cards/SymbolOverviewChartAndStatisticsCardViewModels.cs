using System;
using System.Collections.Generic;
using System.ComponentModel;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.TradeWatch.Performance.ServerTradeStatistics;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    /// <summary>The small chart of the symbol; a tap opens the full-screen chart.</summary>
    public interface ISymbolOverviewChartCardViewModel : INotifyPropertyChanged
    {
        IMobileCommand ShowFullScreenChartCommand { get; }
    }

    public sealed class SymbolOverviewChartCardViewModel : NotifyPropertyChangedBase, ISymbolOverviewChartCardViewModel
    {
        /// <param name="showFullScreenChart">Opens the chart screen; null while no chart screen is wired (the command is then off).</param>
        public SymbolOverviewChartCardViewModel(Action showFullScreenChart)
        {
            ShowFullScreenChartCommand = new MobileCommand(() => showFullScreenChart?.Invoke(), () => showFullScreenChart != null);
        }

        public IMobileCommand ShowFullScreenChartCommand { get; }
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
