/*
 * Applies the user's watchlist edits to the local models at once, then saves them to cloud storage
 * and takes each new version the storage returns. Creating is the only edit that waits for the hub
 * before touching the repository; renames, symbol edits and moves change the model, raise its
 * update and then save. Saves of one watchlist never overlap: the _saving and _dirty key sets
 * chain a follow-up save after the running one. The order of watchlists is a separate object that
 * is cloned, saved and handed back to the repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Ready;
using Common.Domain.Promises;
using Core.Container.Attributes;

namespace Common.Domain.CId.Watchlist
{
    /// <summary>
    /// Edits the user's cloud watchlists: each edit changes the model at once and is saved to the hub's cloud storage,
    /// whose new version the model then takes. Ready while the cloud watchlists are.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IWatchlistManagerService))]
    public class WatchlistManagerService : ReadyStatusProviderBase, IWatchlistManagerService
    {
        private readonly ICloudWatchlistService _service;
        private readonly CloudWatchlistRepository _repository;

        public WatchlistManagerService(ICloudWatchlistService service, CloudWatchlistRepository repository)
        {
            _service = service;
            _repository = repository;
            _repository.IsReadyChanged += UpdateIsReady;
            UpdateIsReady();
        }

        private void UpdateIsReady() => IsReady = _repository.IsReady;

        public IPromise<ValuePromiseResult<IDynamicWatchlistModel>> CreateWatchlist(string watchListName, string immutableSimplifiedBrokerName, IEnumerable<string> symbols)
        {
            var promise = new Promise<ValuePromiseResult<IDynamicWatchlistModel>>();
            var broker = string.IsNullOrEmpty(immutableSimplifiedBrokerName) ? _repository.BrokerName : immutableSimplifiedBrokerName;
            // The new id is one more than the largest existing id, or 1 when there is none; for
            // example, ids 1, 2 and 5 give 6.
            var id = _repository.Watchlists.Select(w => w.Id).DefaultIfEmpty(0).Max() + 1;
            var names = symbols.ToArray();
            var watchlist = new CIdCloudWatchlist("watchlist-" + Guid.NewGuid().ToString("N"), id, watchListName, broker, Items(names));
            _service.CreateWatchList(watchlist).Completed += created =>
            {
                if (!created.Succeed)
                {
                    promise.RaiseCompleted(ValuePromiseResult.Fail<IDynamicWatchlistModel>());
                    return;
                }

                var model = new DynamicWatchlistModel(watchlist.Key, id, created.Result.Version, watchListName, broker, names);
                var order = _repository.Order ?? new CIdCloudWatchlistOrder(CloudWatchlistRepository.OrderKey(broker), broker);
                var newOrder = order.Clone(order.Version);
                newOrder.ItemKeys.Add(watchlist.Key);
                // The new watchlist goes last; for example, with three keys already present, the
                // order then holds four and the sort order is 3.
                model.SortOrder = newOrder.ItemKeys.Count - 1;
                // The order save is not awaited: the repository gets the order at once and takes
                // its new version when the save returns.
                SaveOrder(newOrder);
                _repository.Add(model, newOrder);
                promise.RaiseCompleted(ValuePromiseResult.Success<IDynamicWatchlistModel>(model));
            };
            return promise;
        }

        public void RemoveWatchlist(IDynamicWatchlistModel model)
        {
            // Removal is not awaited, and the local model is dropped whatever the hub replies.
            _service.RemoveWatchList(new CIdCloudObject(model.Key, model.Version));
            var order = _repository.Order?.Clone(_repository.Order.Version);
            order?.ItemKeys.Remove(model.Key);
            if (order != null)
                SaveOrder(order);
            _repository.Remove(model, order);
        }

        public void RenameWatchlist(IDynamicWatchlistModel model, string newName) => Change(model, m => m.Name = newName);

        public void AddSymbolToWatchlist(IDynamicWatchlistModel model, string symbol) =>
            Change(model, m => m.Symbols = m.Symbols.Contains(symbol) ? m.Symbols : m.Symbols.Append(symbol).ToArray());

        public void RemoveSymbolFromWatchlist(IDynamicWatchlistModel model, string symbol) =>
            Change(model, m => m.Symbols = m.Symbols.Where(s => s != symbol).ToArray());

        public void MoveSymbolInWatchlistBefore(IDynamicWatchlistModel model, string symbol, string targetSymbol) => Move(model, symbol, targetSymbol, 0);

        public void MoveSymbolInWatchlistAfter(IDynamicWatchlistModel model, string symbol, string targetSymbol) => Move(model, symbol, targetSymbol, 1);

        private void Move(IDynamicWatchlistModel model, string symbol, string targetSymbol, int offset) => Change(model, m =>
        {
            // Example: with A B C, moving C before A first leaves A B; A is at 0, so inserting at
            // 0 gives C A B, and moving it after A gives A C B. If the target is absent, or is the
            // symbol itself, the list stays as it was but is still saved.
            var symbols = m.Symbols.Where(s => s != symbol).ToList();
            var target = symbols.IndexOf(targetSymbol);
            if (target < 0)
                return;
            symbols.Insert(target + offset, symbol);
            m.Symbols = symbols.ToArray();
        });

        /// <summary>Applies the edit to the model and saves the watchlist.</summary>
        private void Change(IDynamicWatchlistModel model, Action<DynamicWatchlistModel> edit)
        {
            // Models of any other type are ignored: no edit, no event and no save.
            if (!(model is DynamicWatchlistModel dynamic))
                return;
            edit(dynamic);
            _repository.RaiseUpdated(dynamic);
            Save(dynamic);
        }

        /// <summary>
        /// One save of a watchlist at a time, over the version the last one gave: edits made while a save is under way
        /// go out together after it.
        /// </summary>
        private void Save(DynamicWatchlistModel model)
        {
            // The first save of a key runs. A save asked for while it runs only marks the key
            // dirty, and several marks collapse into one follow-up save.
            if (!_saving.Add(model.Key))
            {
                _dirty.Add(model.Key);
                return;
            }
            _service.UpdateWatchList(new CIdCloudWatchlist(model.Key, model.Version, model.Id, model.Name, model.BrokerName, Items(model.Symbols)))
                .Completed += result =>
                {
                    _saving.Remove(model.Key);
                    // On failure the old version is kept, and a pending follow-up save is still
                    // sent with it.
                    if (result.Succeed)
                        model.Version = result.Result.Version;
                    if (_dirty.Remove(model.Key))
                        Save(model);
                };
        }

        private readonly HashSet<string> _saving = new HashSet<string>();
        private readonly HashSet<string> _dirty = new HashSet<string>();

        private void SaveOrder(CIdCloudWatchlistOrder order) => _service.UpdateWatchListOrder(order).Completed += result =>
        {
            // The returned version is taken only if the repository still holds an order with the
            // same key.
            if (result.Succeed && _repository.Order != null && _repository.Order.Key == order.Key)
                _repository.Order = order.Clone(result.Result.Version);
        };

        public void Dispose() => _repository.IsReadyChanged -= UpdateIsReady;

        private static CIdCloudWatchlistItem[] Items(IEnumerable<string> symbols) =>
            symbols.Select((s, i) => new CIdCloudWatchlistItem(i + 1, s)).ToArray();
    }
}
