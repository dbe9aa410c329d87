using System;
using System.Globalization;
using Common.Domain.Trading.Deals;
using Common.Domain.Trading.Positions;
using Core.Binding.Core;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.Details;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.EmbeddedChart;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs
{
    /// <summary>The position's details tab: its cards all read the one position.</summary>
    public class ModifyPositionDetailsTabViewModel : NotifyPropertyChangedBase, ITabViewModel, IDisposable
    {
        private readonly PositionDetailsCardsViewModel _cards;
        private readonly PositionRealizedPnLCardViewModel _realized;

        public ModifyPositionDetailsTabViewModel(IPosition position, ILightDealRepository deals)
        {
            _cards = new PositionDetailsCardsViewModel(position);
            _realized = new PositionRealizedPnLCardViewModel(position, deals);
        }

        public string Title => MobileStrings.Details;
        public IPositionDetailsInfoCardViewModel InfoCard => _cards;
        public IPositionDetailsProtectionsCardViewModel ProtectionsCard => _cards;
        public IPositionDetailsUnrealizedPnLCardViewModel UnrealizedPnLCard => _cards;
        public IPositionDetailsProfitCardViewModel ProfitCard => _realized;
        public IPositionDetailsAdditionalInfoCardViewModel AdditionalInfoCard => _cards;

        public void Dispose()
        {
            _cards.Dispose();
            _realized.Dispose();
        }
    }

    /// <summary>
    /// The position's chart tab: the embedded chart of its symbol with the period and full-screen buttons above it.
    /// The chart needs the symbol's trend bars, and no chart-data source (IChartSourceRepository) is in the build: the
    /// chart stays empty and its buttons off.
    /// </summary>
    public class ModifyPositionChartTabViewModel : NotifyPropertyChangedBase, ITabViewModel, IEmbeddedChartViewModel
    {
        public ModifyPositionChartTabViewModel(IPosition position)
        {
            Position = position;
            ShowFullScreenChartCommand = new MobileCommand(() => { }, () => ChartViewModel != null);
            SwitchTimeFrameShortTapCommand = new MobileCommand(() => { }, () => ChartFramePeriodViewModel != null);
            SwitchTimeFrameLongTapCommand = new MobileCommand(() => { }, () => ChartFramePeriodViewModel != null);
        }

        public IPosition Position { get; }
        public string Title => MobileStrings.Chart;
        public IChartViewModel ChartViewModel => null;
        public IChartFramePeriodViewModel ChartFramePeriodViewModel => null;
        public IMobileCommand ShowFullScreenChartCommand { get; }
        public IMobileCommand SwitchTimeFrameShortTapCommand { get; }
        public IMobileCommand SwitchTimeFrameLongTapCommand { get; }
    }
}
