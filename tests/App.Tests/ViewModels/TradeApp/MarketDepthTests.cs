/*
 * Builds a market depth page from two fake depth models, one for bids and one for asks. It then
 * checks how the page pairs their levels into rows, scales the volume bars, and reacts to clearing
 * and disposal. Both dispatchers run actions at once, so the rows are ready as soon as the page is
 * built.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Symbols;
using Common.Domain.Symbols.MarketDepth;
using Common.Domain.Symbols.Quotes;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Apps.TradeApp.MarketDepth;
using App.Tests.Domain.Trading;
using Xunit;
using static App.Tests.ViewModels.TradeApp.TradeFakes;

namespace App.Tests.ViewModels.TradeApp
{
    public class MarketDepthTests
    {
        private static readonly DigitsInfo Digits = new DigitsInfo(5, 4);

        private static IMarketDepthItemModel Level(decimal price, decimal volume) =>
            Fake.Of<IMarketDepthItemModel>(("Price", new Quote(Digits, price)), ("Volume", volume));

        /// <summary>A thread that runs each action at once.</summary>
        private static T Now<T>() where T : class, IDispatcher
        {
            var thread = Fake.Of<T>();
            // Runs the action inline and returns a completed task.
            Fake.Get(thread).Answers["ExecuteAsync"] = a => { ((System.Action)a[0])(); return System.Threading.Tasks.Task.CompletedTask; };
            return thread;
        }

        [Fact]
        public void The_depth_page_lays_bids_and_asks_side_by_side_best_first_and_follows_updates()
        {
            var bidLevels = new List<IMarketDepthItemModel> { Level(1.1000m, 5), Level(1.1001m, 10) };
            var askLevels = new List<IMarketDepthItemModel> { Level(1.1003m, 4) };
            var bids = Fake.Of<IMarketDepthModel>(("MarketDepthItems", bidLevels), ("MaxVolume", (decimal?)10m));
            var asks = Fake.Of<IMarketDepthModel>(("MarketDepthItems", askLevels), ("MaxVolume", (decimal?)4m));
            var repository = Fake.Of<IMarketDepthRepository>();
            // The repository answers by quote type: bids for Bid and asks for anything else.
            Fake.Get(repository).Answers["GetMarketDepthForSymbol"] = a => (MarketDepthQuoteType)a[1] == MarketDepthQuoteType.Bid ? bids : asks;
            var subscription = Fake.Of<ISubscription>();
            var page = new MarketDepthPageViewModel(Symbol(), repository, Fake.Of<IMarketDepthSubscriptionManager>(("Subscribe", subscription)), Now<IMainThreadDispatcher>(), Now<IUIThreadDispatcher>());

            var rows = page.CollectionViewModel.UIThreadCollection;
            // The row count follows the longer side: two bid levels and one ask level give two
            // rows, with the best bid, 1.1001, first. Each bar ratio is volume over that side's
            // maximum: 10 / 10 = 1 and 5 / 10 = 0.5. The second row has no ask, so its ask price
            // is null.
            Assert.Equal(2, rows.Count);
            Assert.Equal(1.1001m, rows[0].BidViewModel.Price.Value.Value);
            Assert.Equal(1m, rows[0].BidViewModel.RatioBetweenVolumeAndMaxVolume);
            Assert.Equal(0.5m, rows[1].BidViewModel.RatioBetweenVolumeAndMaxVolume);
            Assert.Equal("4", rows[0].AskViewModel.Volume);
            Assert.Null(rows[1].AskViewModel.Price);

            // The lists are emptied before the cleared event is raised, so the page finds no
            // levels when it handles the event.
            bidLevels.Clear();
            askLevels.Clear();
            Fake.Get(bids).Raise("MarketDepthCleared");
            Assert.True(page.CollectionViewModel.IsEmpty);

            // Disposing the page must unsubscribe the depth subscription it took.
            page.Dispose();
            Assert.Contains(Fake.Get(subscription).Calls, c => c.Name == "Unsubscribe");
        }
    }
}
