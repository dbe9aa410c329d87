/*
 * Checks that MobileDomainMapModule builds a member map for every type it registers, and how the
 * watchlist symbol memento is mapped.
 */
using System.Linq;
using Common.Domain;
using Common.Domain.Symbols;
using Common.Domain.Watchlist;
using Xunit;

namespace App.Tests.Domain
{
    public class PersistenceMapTests
    {
        [Fact]
        public void Every_registered_map_builds_and_the_watchlist_symbol_state_is_stored_as_an_int()
        {
            var module = new MobileDomainMapModule();
            Assert.All(module.MappedTypes, type => Assert.NotEmpty(module.GetMap(type).Members));

            var members = module.GetMap(typeof(WatchlistSymbolMemento)).Members.ToDictionary(m => m.Name);
            // The mapped member is named SymbolStatus while the memento's property is SymbolState.
            // The member reads and writes the enum as its int value.
            var state = members["SymbolStatus"];
            var memento = new WatchlistSymbolMemento { SymbolState = SymbolState.FullyDisabledForAccount, Bid = 1.5m };

            Assert.Equal(typeof(int), state.ValueType);
            Assert.Equal((int)SymbolState.FullyDisabledForAccount, state.Get(memento));
            state.Set(memento, (int)SymbolState.TradingEnabledAndMarketOpen);
            Assert.Equal(SymbolState.TradingEnabledAndMarketOpen, memento.SymbolState);
            // Bid is read back as the same decimal, with no conversion.
            Assert.Equal(1.5m, members["Bid"].Get(memento));
            Assert.Equal("Symbols", Assert.Single(module.GetMap(typeof(WatchlistSymbolsRootMemento)).Members).Name);
        }
    }
}
