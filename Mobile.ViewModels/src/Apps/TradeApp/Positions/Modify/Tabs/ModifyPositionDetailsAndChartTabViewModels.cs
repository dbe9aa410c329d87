/*
 * Builds the position screen's details and chart tabs. The details tab exposes one shared card
 * object under four card interfaces, plus a separate realized-P&L card. The chart tab wraps the
 * symbol overview's chart card and forwards its commands, its chart and its property changes. Each
 * tab disposes what it wraps, which ends their event subscriptions.
 */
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
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Services.Navigation;
using Common.Domain.Chart;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs
{
    /// <summary>The position's details tab: its cards all read the one position.</summary>
    public class ModifyPositionDetailsTabViewModel : NotifyPropertyChangedBase, ITabViewModel, IDisposable
    {
        private readonly PositionDetailsCardsViewModel _cards;
        private readonly PositionRealizedPnLCardViewModel _realized;

        public ModifyPositionDetailsTabViewModel(IPosition position, ILightDealRepository deals)
        {
            // This one object backs the info, protections, unrealized P&L and additional-info
            // cards, so a single position update refreshes all four.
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
            // Both cards are disposed so they stop listening to the position and the deal list.
            _cards.Dispose();
            _realized.Dispose();
        }
    }

    /// <summary>
    /// The position's chart tab: the embedded chart of its symbol with the period and full-screen buttons above it, made
    /// as the symbol overview's chart card makes its chart.
    /// </summary>
    public class ModifyPositionChartTabViewModel : NotifyPropertyChangedBase, ITabViewModel, IEmbeddedChartViewModel, IDisposable
    {
        private readonly SymbolOverviewChartCardViewModel _card;

        public ModifyPositionChartTabViewModel(IPosition position, IPhoneFullScreenChartViewModelFactory charts, IFavoriteChartFramePeriodPersistenceService favorites,
                                               INavigationService navigationService)
        {
            Position = position;
            // Without a chart factory, the card is built with only a null argument, so neither a
            // full-screen action nor a chart source is passed to it.
            _card = charts == null ? new SymbolOverviewChartCardViewModel(null)
                : new SymbolOverviewChartCardViewModel(() => navigationService.Navigate(charts.Create(position.Symbol)),
                                                       period => charts.CreateChart(position.Symbol, period, ChartSize.Embedded), favorites, navigationService);
            // Property names are forwarded unchanged, which works because this tab's pass-through
            // properties share the card's names.
            _card.PropertyChanged += (_, e) => RaisePropertyChanged(e.PropertyName);
        }

        public IPosition Position { get; }
        public string Title => MobileStrings.Chart;
        public IChartViewModel ChartViewModel => _card.ChartViewModel;
        public IChartFramePeriodViewModel ChartFramePeriodViewModel => _card.ChartFramePeriodViewModel;
        public IMobileCommand ShowFullScreenChartCommand => _card.ShowFullScreenChartCommand;
        public IMobileCommand SwitchTimeFrameShortTapCommand => _card.SwitchTimeFrameShortTapCommand;
        public IMobileCommand SwitchTimeFrameLongTapCommand => _card.SwitchTimeFrameLongTapCommand;

        public void Dispose() => _card.Dispose();
    }
}
