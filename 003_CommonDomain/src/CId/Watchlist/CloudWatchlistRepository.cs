using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Connection.ConnectionTasks;
using Common.Domain.Repositories.Collections;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.CId.Watchlist
{
    /// <summary>
    /// The user's watchlists of the current trading account's broker, from the hub's cloud storage, in the order its
    /// order object keeps (created when the broker has none). Loaded when the trading connection gets ready and again
    /// when the hub reports a change made elsewhere; the watchlist manager keeps it up to date with its own edits.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(ICloudWatchlistRepository), typeof(CloudWatchlistRepository))]
    public class CloudWatchlistRepository : ReadyStatusProviderBase, ICloudWatchlistRepository
    {
        private readonly ICloudWatchlistService _service;
        private readonly IServerCommunicator _serverCommunicator;
        private readonly RepositoryItemsCollection<IDynamicWatchlistModel> _watchlists = new RepositoryItemsCollection<IDynamicWatchlistModel>();
        private readonly List<IDisposable> _callbacks = new List<IDisposable>();
        private int _loading;

        public CloudWatchlistRepository(ICloudWatchlistService service, IServerCommunicator serverCommunicator, ICIdCommunicator hub)
        {
            _service = service;
            _serverCommunicator = serverCommunicator;
            _serverCommunicator.IsReadyChanged += Load;
            _callbacks.Add(hub.RegisterCallback<ProtoHubCloudCreateEvent>((_, __) => Load()));
            _callbacks.Add(hub.RegisterCallback<ProtoHubCloudUpdateEvent>((_, __) => Load()));
            _callbacks.Add(hub.RegisterCallback<ProtoHubCloudRemoveEvent>((_, __) => Load()));
            Load();
        }

        public IRepositoryItems<IDynamicWatchlistModel> Watchlists => _watchlists;

        /// <summary>The broker whose watchlists these are (the current trading account's).</summary>
        public string BrokerName => _serverCommunicator.CurrentTraderAccount?.BrokerName ?? string.Empty;

        /// <summary>The order object of the broker's watchlists (null until loaded).</summary>
        public CIdCloudWatchlistOrder Order { get; set; }

        public event Action OrderChanged;
        public event Action<IDynamicWatchlistModel> Updated;

        private void Load()
        {
            if (!_serverCommunicator.IsReady)
            {
                IsReady = false;
                return;
            }

            var loading = ++_loading;
            var broker = BrokerName;
            _service.GetAllWatchListsOrder(broker).Completed += orders =>
            {
                if (loading != _loading || !orders.Succeed)
                    return;
                _service.GetAllWatchLists(broker).Completed += lists =>
                {
                    if (loading != _loading || !lists.Succeed)
                        return;
                    var order = orders.Result.FirstOrDefault();
                    if (order == null)
                    {
                        order = new CIdCloudWatchlistOrder(OrderKey(broker), broker);
                        order.ItemKeys.AddRange(lists.Result.Select(l => l.Key));
                        _service.CreateWatchListOrder(order).Completed += created =>
                        {
                            if (created.Succeed)
                                Order = order.Clone(created.Result.Version);
                        };
                    }
                    Order = order;
                    _watchlists.Clear();
                    _watchlists.AddRange(lists.Result.OrderBy(l => SortOrderOf(l.Key)).Select(l => (IDynamicWatchlistModel) new DynamicWatchlistModel(
                        l.Key, l.Id, l.Version, l.Name, l.BrokerName, l.Symbols.Select(s => s.SymbolName).ToArray()) { SortOrder = SortOrderOf(l.Key) }));
                    IsReady = true;
                };
            };
        }

        private int SortOrderOf(string key) => Order == null || !Order.ItemKeys.Contains(key) ? int.MaxValue : Order.ItemKeys.IndexOf(key);

        public static string OrderKey(string broker) => "watchlist-order-" + broker;

        /// <summary>A watchlist the manager created (its order object already names it).</summary>
        public void Add(IDynamicWatchlistModel model, CIdCloudWatchlistOrder order)
        {
            Order = order;
            _watchlists.Add(model);
            OrderChanged.Raise();
        }

        /// <summary>A watchlist the manager removed.</summary>
        public void Remove(IDynamicWatchlistModel model, CIdCloudWatchlistOrder order)
        {
            Order = order;
            _watchlists.Remove(model);
            OrderChanged.Raise();
        }

        /// <summary>A watchlist whose name or symbols the manager changed.</summary>
        public void RaiseUpdated(IDynamicWatchlistModel model) => Updated.Raise(model);

        public void Dispose()
        {
            _serverCommunicator.IsReadyChanged -= Load;
            foreach (var callback in _callbacks)
                callback.Dispose();
        }
    }
}
