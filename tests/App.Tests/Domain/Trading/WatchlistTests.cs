/*
 * Exercises the watchlist cache and the row wrapper. The cache service keeps one memento per
 * symbol under a root memento, and a cached item made from a memento writes its updates back into
 * it, so a second item built from the root shows them. The wrapper shows a cached item first. Once
 * the symbol repository reports it is ready, the wrapper swaps in a live item, passes on the sort
 * order and disposes the item it replaced.
 */
using System.Linq;
using Common.Domain.Promises;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Promises;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Watchlist;
using Core.Framework.Extension.Cancellation;
using Xunit;

namespace App.Tests.Domain.Trading
{
    public class WatchlistTests
    {
        [Fact]
        public void The_watchlist_cache_keeps_one_snapshot_per_symbol_that_a_cached_item_shows_again()
        {
            var root = new WatchlistSymbolsRootMemento();
            var cache = new WatchlistSymbolsCacheService(root);
            var digits = new DigitsInfo(5, 4);
            var symbol = Fake.Of<ISymbol>(("Name", "EURUSD"), ("DigitsInfo", digits), ("Ask", (Quote?)new Quote(digits, 1.1002m)), ("Bid", (Quote?)new Quote(digits, 1.1m)));
            var factory = new WatchlistSymbolItemFactory(cache, null, null);

            var memento = cache.GetMemento(symbol);
            // Asking again for the same symbol returns the same memento, not a new snapshot.
            Assert.Same(memento, cache.GetMemento(symbol));
            // Ask and bid are copied from the symbol; High has no answer, so it reads as its
            // default and is stored as 0.
            Assert.Equal((1.1002m, 1.1m, 0m), (memento.Ask, memento.Bid, memento.High));
            var item = factory.CreateCachedSymbol(memento);
            cache.UpdateBid(item, 1.0995m);
            cache.UpdateSortOrder(item, 3);
            cache.UpdateDailyChange(item, -5m, -0.05m);

            // Single shows the root holds exactly one memento after all the updates, and the new
            // item reads bid, sort order and daily change back from it.
            var restored = factory.CreateCachedSymbol(root.Symbols.Single());
            Assert.Equal((1.0995m, 3, -5m), (restored.Bid.Value.Value, restored.SortOrder, restored.DailyChange.Value.Value.PriceDeviationInPips));
            // An item built from a memento has no symbol model.
            Assert.Null(restored.TryGetSymbolModel());
            cache.Clear();
            Assert.Empty(cache.Items);
        }

        [Fact]
        public void A_watchlist_row_shows_the_cached_item_until_the_symbol_repository_is_ready_then_the_live_one_in_its_place()
        {
            var cachedItem = Fake.Of<IWatchlistSymbolItem>(("SortOrder", 7));
            var liveItem = Fake.Of<IWatchlistSymbolItem>();
            var itemFactory = Fake.Of<IWatchlistSymbolItemFactory>(("CreateCachedSymbol", cachedItem), ("CreateServerSymbol", liveItem));
            var symbol = Fake.Of<ISymbol>();
            var repository = Fake.Of<ISymbolRepository>(("IsReady", false));
            // Only EURUSD resolves, with a promise that already holds its success result, so the
            // switch is done before Raise returns.
            Fake.Get(repository).Answers["GetSymbolModelByName"] = a => (string)a[0] == "EURUSD"
                ? new Promise<GetSymbolModelPromiseResult>(GetSymbolModelPromiseResult.CreateSuccess(symbol)) : null;
            var token = Fake.Of<IPrivateCancellationToken>();
            var wrapper = new WatchlistSymbolWrapper(new WatchlistSymbolMemento { SymbolName = "EURUSD" }, itemFactory, repository,
                Fake.Of<IPrivateCancellationTokenFactory>(("Create", token)));
            var changes = 0;
            wrapper.SymbolItemChanged += () => changes++;
            // While the repository is not ready, the wrapper shows the item built from its
            // memento.
            Assert.Same(cachedItem, wrapper.WatchlistSymbolItem);

            Fake.Get(repository).Answers["IsReady"] = _ => true;
            // The wrapper rereads IsReady when this event fires.
            Fake.Get(repository).Raise("IsReadyChanged");

            Assert.Same(liveItem, wrapper.WatchlistSymbolItem);
            Assert.Equal(1, changes);
            Assert.Same(symbol, Fake.Get(itemFactory).Calls.Single(c => c.Name == "CreateServerSymbol").Args[0]);
            // The live item receives the cached item's sort order, 7.
            Assert.Contains(Fake.Get(liveItem).Calls, c => c.Name == "set_SortOrder" && (int)c.Args[0] == 7);
            Assert.Contains(Fake.Get(cachedItem).Calls, c => c.Name == "Dispose");

            wrapper.Dispose();
            Assert.Contains(Fake.Get(liveItem).Calls, c => c.Name == "Dispose");
            // Dispose also cancels the token it got from the token factory.
            Assert.Contains(Fake.Get(token).Calls, c => c.Name == "Cancel");
        }
    }
}
