/*
 * Groups the eleven card view models of one symbol's main tab into a single SymbolOverviewCards
 * holder, which the tab view models expose one property at a time and own for disposal. The two
 * sealed tab types differ only in which interface of the same main card they expose, regular trade
 * or quick trade. Disposing a tab disposes every card that implements IDisposable and then the
 * main card's trade object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab
{
    /// <summary>The cards of the overview's main tab, made once for the symbol.</summary>
    public sealed class SymbolOverviewCards
    {
        /// <summary>
        /// Set once by the factory's object initializer; a card left null is tolerated by All and
        /// by Dispose.
        /// </summary>
        public ISymbolOverviewChartCardViewModel Chart { get; set; }
        public ISymbolOverviewSentimentsCardViewModel Sentiments { get; set; }
        public ISymbolOverviewMarketDepthCardViewModel MarketDepth { get; set; }
        public ISymbolOverviewNewsCardViewModel News { get; set; }
        public ISymbolOverviewSymbolDescriptionCardViewModel SymbolDescription { get; set; }
        public ISymbolOverviewAutochartistsCardViewModel Autochartists { get; set; }
        public ISymbolOverviewDetailsCardViewModel Details { get; set; }
        public ISymbolOverviewMarketHoursCardViewModel MarketHours { get; set; }
        public ISymbolOverviewTradeStatisticsCardViewModel TradeStatistics { get; set; }
        public ISymbolOverviewLeverageCardViewModel Leverage { get; set; }
        public SymbolOverviewMainCardViewModel MainCard { get; set; }

        /// <summary>
        /// Builds a new array on every read, in this fixed order with MainCard last; null cards
        /// stay in it as null entries rather than being dropped.
        /// </summary>
        public IEnumerable<object> All => new object[]
            { Chart, Sentiments, MarketDepth, News, SymbolDescription, Autochartists, Details, MarketHours, TradeStatistics, Leverage, MainCard };
    }

    /// <summary>The overview's main tab: the symbol's main card over its information cards.</summary>
    public abstract class SymbolOverviewMainTabViewModelBase : NotifyPropertyChangedBase, ITabViewModel, INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// The derived constructors read MainCard from this same holder, so the base class and the
        /// derived property refer to one main card instance.
        /// </summary>
        private readonly SymbolOverviewCards _cards;

        protected SymbolOverviewMainTabViewModelBase(SymbolOverviewCards cards)
        {
            _cards = cards;
        }

        /// <summary>
        /// The caption is the localized Info string, the same for both trade modes.
        /// </summary>
        public string Title => Mobile.LocalizedStrings.MobileStrings.Info;

        public ISymbolOverviewChartCardViewModel SymbolOverviewChartCardViewModel => _cards.Chart;
        public ISymbolOverviewSentimentsCardViewModel SymbolOverviewSentimentsCardViewModel => _cards.Sentiments;
        public ISymbolOverviewMarketDepthCardViewModel SymbolOverviewMarketDepthCardViewModel => _cards.MarketDepth;
        public ISymbolOverviewNewsCardViewModel SymbolOverviewNewsCardViewModel => _cards.News;
        public ISymbolOverviewSymbolDescriptionCardViewModel SymbolOverviewSymbolDescriptionCardViewModel => _cards.SymbolDescription;
        public ISymbolOverviewAutochartistsCardViewModel SymbolOverviewAutochartistsCardViewModel => _cards.Autochartists;
        public ISymbolOverviewDetailsCardViewModel SymbolOverviewDetailsCardViewModel => _cards.Details;
        public ISymbolOverviewMarketHoursCardViewModel SymbolOverviewMarketHoursCardViewModel => _cards.MarketHours;
        public ISymbolOverviewTradeStatisticsCardViewModel SymbolOverviewTradeStatisticsCardViewModel => _cards.TradeStatistics;
        public ISymbolOverviewLeverageCardViewModel SymbolOverviewLeverageCardViewModel => _cards.Leverage;

        public void Dispose()
        {
            // The as cast turns null and non-disposable cards into null, so the conditional call
            // skips them; the main card is disposed here too, because All includes it. After the
            // loop, MainCard.Trade is disposed only if the main card is present and its trade
            // implements IDisposable.
            foreach (var card in _cards.All)
                (card as IDisposable)?.Dispose();
            (_cards.MainCard?.Trade as IDisposable)?.Dispose();
        }
    }

    /// <summary>The main tab with the regular trade card.</summary>
    public sealed class SymbolOverviewRegularTradeMainTabViewModel : SymbolOverviewMainTabViewModelBase
    {
        public SymbolOverviewRegularTradeMainTabViewModel(SymbolOverviewCards cards) : base(cards)
        {
            // This compiles only because SymbolOverviewMainCardViewModel implements the regular
            // trade interface; the get-only property keeps the card it was given at construction.
            SymbolOverviewMainCardViewModel = cards.MainCard;
        }

        public ISymbolOverviewRegularTradeMainCardViewModel SymbolOverviewMainCardViewModel { get; }
    }

    /// <summary>The main tab with the quick trade card.</summary>
    public sealed class SymbolOverviewQuickTradeMainTabViewModel : SymbolOverviewMainTabViewModelBase
    {
        public SymbolOverviewQuickTradeMainTabViewModel(SymbolOverviewCards cards) : base(cards)
        {
            // The same main card instance is exposed here through its quick trade interface, which
            // it must implement for this assignment to compile.
            SymbolOverviewMainCardViewModel = cards.MainCard;
        }

        public ISymbolOverviewQuickTradeMainCardViewModel SymbolOverviewMainCardViewModel { get; }
    }
}
