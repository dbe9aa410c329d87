/*
 * Loads the light symbol list from the server and fills three collections from it: all symbols,
 * the enabled ones, and the enabled ones the server marks as favourite. A request goes out only
 * when the symbols have been asked for, no request is in flight, the repository is not ready yet,
 * and both the connection and the categories are ready. Asking for symbols, a change of connection
 * state and a change of category readiness each retry that check. The popular interface's
 * EnabledSymbols maps to the favourite collection.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Repositories.Collections;
using Common.Domain.Symbols;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;

namespace Common.Domain.Repositories
{
    /// <summary>
    /// The light symbols (the symbol tree's entries) of the trader's group, loaded on the first need while the server
    /// connection is ready and again after it comes back; the popular markets are those the server marks as favourites.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(ILazyLightSymbolRepository), typeof(ILazyPopularLightSymbolRepository))]
    public class LazyLightSymbolRepository : ReadyStatusProviderBase, ILazyLightSymbolRepository, ILazyPopularLightSymbolRepository
    {
        private readonly IServerCommunicator _communicator;
        private readonly SymbolCategoryRepository _categories;
        private readonly RepositoryItemsCollection<ILightSymbol> _symbols = new RepositoryItemsCollection<ILightSymbol>();
        private readonly RepositoryItemsCollection<ILightSymbol> _enabledSymbols = new RepositoryItemsCollection<ILightSymbol>();
        private readonly RepositoryItemsCollection<ILightSymbol> _popularSymbols = new RepositoryItemsCollection<ILightSymbol>();
        /// <summary>
        /// Never reset once set, so every reconnection reloads the list without being asked again.
        /// </summary>
        private bool _needed;
        /// <summary>
        /// Stops a second request from going out while one is in flight.
        /// </summary>
        private bool _loading;

        public LazyLightSymbolRepository(IServerCommunicator communicator, SymbolCategoryRepository categories)
        {
            _communicator = communicator;
            _categories = categories;
            _communicator.IsReadyChanged += OnConnectionChanged;
            _categories.IsReadyChanged += LoadIfNeeded;
        }

        public IRepositoryItems<ILightSymbol> Symbols => _symbols;
        public IRepositoryItems<ILightSymbol> EnabledSymbols => _enabledSymbols;

        IRepositoryItems<ILightSymbol> ILazyPopularLightSymbolRepository.EnabledSymbols => _popularSymbols;

        /// <summary>
        /// A linear scan. Returns null before the first load or when the id is unknown.
        /// </summary>
        public ILightSymbol GetSymbolById(long symbolId) => _symbols.FirstOrDefault(s => s.Id == symbolId);

        public void LoadItemsIfNeeded()
        {
            _needed = true;
            LoadIfNeeded();
        }

        public void LoadPopularSymbolsIfNeeded() => LoadItemsIfNeeded();

        private void OnConnectionChanged()
        {
            // On a drop, both flags are reset so the next ready state can send a fresh request.
            if (!_communicator.IsReady)
            {
                IsReady = false;
                _loading = false;
            }
            LoadIfNeeded();
        }

        private void LoadIfNeeded()
        {
            if (!_needed || _loading || IsReady || !_communicator.IsReady || !_categories.IsReady)
                return;
            _loading = true;
            // The error callback only resets _loading. IsReady stays false, so the next trigger
            // retries.
            _communicator.SendRequest<ProtoLightSymbolListRes>(new ProtoLightSymbolListReq(), reply =>
            {
                _loading = false;
                // Sorted by SortingNumber before conversion. A UnifiedSymbolId of 0 becomes null.
                // The symbol's name and id are passed to the category lookup as well.
                var symbols = reply.Symbol.OrderBy(s => s.SortingNumber)
                    .Select(s => (ILightSymbol) new LightSymbol(s.Id, s.Name, s.Description, s.Enabled, s.Favorite, (decimal) s.SortingNumber, s.Tags,
                        _categories.GetCategoryByIdOrDefault(s.SymbolCategoryId, s.Name, s.Id), s.UnifiedSymbolId == 0 ? (int?) null : s.UnifiedSymbolId))
                    .ToList();
                // Each collection is cleared and then refilled, so listeners see Cleared and then
                // ItemsAdded. An already-empty collection skips Cleared, and an empty result skips
                // ItemsAdded.
                Replace(_symbols, symbols);
                Replace(_enabledSymbols, symbols.Where(s => s.IsEnabled));
                Replace(_popularSymbols, symbols.Where(s => s.IsEnabled && s.IsInPopularMarkets));
                // Takes the connection's current state, so a reply arriving after a drop does not
                // mark the repository ready.
                IsReady = _communicator.IsReady;
            }, error => _loading = false);
        }

        private static void Replace(RepositoryItemsCollection<ILightSymbol> collection, IEnumerable<ILightSymbol> items)
        {
            collection.Clear();
            collection.AddRange(items);
        }
    }
}
