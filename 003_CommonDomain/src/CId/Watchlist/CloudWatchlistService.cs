/*
 * Stores watchlists and their order as typed key-and-version objects in the hub's cloud storage.
 * Each public method picks an object type and funnels into one of four helpers (get all, create,
 * update, remove). Each helper builds a request, sends it through Send and completes a fresh
 * promise once, either with the converted reply or with an error. Send turns a non-OK operation
 * status into an error, so the helpers only see good replies. Payloads are camel-case JSON built
 * from private data classes, and reads fetch every object of a type before filtering to the
 * requested broker here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Common.Domain.Connection;
using Common.Domain.Connection.ConnectionTasks;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;

namespace Common.Domain.CId.Watchlist
{
    /// <summary>
    /// Watchlists and their order as objects of the hub's cloud storage. An object's data is JSON (the ship names no
    /// format; chosen here, the hub stand-in only stores the bytes): a watchlist {"id","name","brokerName","symbols":[{"id","symbolName"}]},
    /// an order {"brokerName","itemKeys":[...]}.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(ICloudWatchlistService))]
    public class CloudWatchlistService : ICloudWatchlistService
    {
        /// <summary>
        /// Send casts this to IRequestAsPromiseSender, so the injected communicator must also
        /// implement that interface, or every call throws.
        /// </summary>
        private readonly ICIdCommunicator _communicator;

        public CloudWatchlistService(ICIdCommunicator communicator)
        {
            _communicator = communicator;
        }

        /// <summary>
        /// Every order object is fetched and converted, then only those whose broker name matches
        /// exactly, case included, are kept.
        /// </summary>
        public IPromise<ServerResult<IList<CIdCloudWatchlistOrder>>> GetAllWatchListsOrder(string immutableSimplifiedBrokerName) =>
            GetAll(ProtoHubCloudObjectType.HUB_CLOUD_OBJECT_TYPE_WATCHLIST_ORDER, o => ToOrder(o), o => o.BrokerName == immutableSimplifiedBrokerName);

        public IPromise<ServerResult<IList<CIdCloudWatchlist>>> GetAllWatchLists(string immutableSimplifiedBrokerName) =>
            GetAll(ProtoHubCloudObjectType.HUB_CLOUD_OBJECT_TYPE_WATCHLIST, o => ToWatchlist(o), w => w.BrokerName == immutableSimplifiedBrokerName);

        /// <summary>
        /// Create sends no version; the hub's reply gives the first version, which later updates
        /// and removes pass back with the key.
        /// </summary>
        public IPromise<ServerResult<CIdCloudObjectVersion>> CreateWatchList(CIdCloudWatchlist watchlist) =>
            Create(ProtoHubCloudObjectType.HUB_CLOUD_OBJECT_TYPE_WATCHLIST, watchlist.Key, Data(watchlist));

        public IPromise<ServerResult<CIdCloudObjectVersion>> CreateWatchListOrder(CIdCloudWatchlistOrder watchlistOrder) =>
            Create(ProtoHubCloudObjectType.HUB_CLOUD_OBJECT_TYPE_WATCHLIST_ORDER, watchlistOrder.Key, Data(watchlistOrder));

        public IPromise<ServerResult<CIdCloudObjectVersion>> UpdateWatchList(CIdCloudWatchlist watchlist) =>
            Update(ProtoHubCloudObjectType.HUB_CLOUD_OBJECT_TYPE_WATCHLIST, watchlist, Data(watchlist));

        public IPromise<ServerResult<CIdCloudObjectVersion>> UpdateWatchListOrder(CIdCloudWatchlistOrder watchlistOrder) =>
            Update(ProtoHubCloudObjectType.HUB_CLOUD_OBJECT_TYPE_WATCHLIST_ORDER, watchlistOrder, Data(watchlistOrder));

        public IPromise<ServerResult> RemoveWatchListOrder(CIdCloudObject watchlistOrder) =>
            Remove(ProtoHubCloudObjectType.HUB_CLOUD_OBJECT_TYPE_WATCHLIST_ORDER, watchlistOrder);

        public IPromise<ServerResult> RemoveWatchList(CIdCloudObject watchlist) =>
            Remove(ProtoHubCloudObjectType.HUB_CLOUD_OBJECT_TYPE_WATCHLIST, watchlist);

        private IPromise<ServerResult<IList<T>>> GetAll<T>(ProtoHubCloudObjectType type, Func<ProtoHubCloudObject, T> convert, Func<T, bool> take) where T : class
        {
            var promise = new Promise<ServerResult<IList<T>>>();
            // Items are converted in reply order, and the filtered list keeps that order.
            Send<ProtoHubCloudGetAllRes>(new ProtoHubCloudGetAllReq { Type = type }, r => r.Status, r => r.Message,
                reply => promise.RaiseCompleted(new ServerResult<IList<T>>(reply.Item.Select(convert).Where(take).ToList())),
                error => promise.RaiseCompleted(new ServerResult<IList<T>>(error)));
            return promise;
        }

        private IPromise<ServerResult<CIdCloudObjectVersion>> Create(ProtoHubCloudObjectType type, string key, byte[] data)
        {
            var promise = new Promise<ServerResult<CIdCloudObjectVersion>>();
            Send<ProtoHubCloudCreateRes>(new ProtoHubCloudCreateReq { Type = type, Key = key, Data = data }, r => r.Status, r => r.Message,
                reply => promise.RaiseCompleted(new ServerResult<CIdCloudObjectVersion>(new CIdCloudObjectVersion(reply.NewVersion))),
                error => promise.RaiseCompleted(new ServerResult<CIdCloudObjectVersion>(error)));
            return promise;
        }

        private IPromise<ServerResult<CIdCloudObjectVersion>> Update(ProtoHubCloudObjectType type, CIdCloudObject item, byte[] data)
        {
            var promise = new Promise<ServerResult<CIdCloudObjectVersion>>();
            // The version sent is the one the caller last saw. Callers store the reply's new
            // version and send it with the next change of the key, as WatchlistManagerService
            // does.
            Send<ProtoHubCloudUpdateRes>(new ProtoHubCloudUpdateReq { Type = type, Key = item.Key, Version = item.Version, Data = data }, r => r.Status, r => r.Message,
                reply => promise.RaiseCompleted(new ServerResult<CIdCloudObjectVersion>(new CIdCloudObjectVersion(reply.NewVersion))),
                error => promise.RaiseCompleted(new ServerResult<CIdCloudObjectVersion>(error)));
            return promise;
        }

        private IPromise<ServerResult> Remove(ProtoHubCloudObjectType type, CIdCloudObject item)
        {
            var promise = new Promise<ServerResult>();
            // A successful remove carries no data; an error is wrapped as a failed result that
            // holds the error.
            Send<ProtoHubCloudRemoveRes>(new ProtoHubCloudRemoveReq { Type = type, Key = item.Key, Version = item.Version }, r => r.Status, r => r.Message,
                reply => promise.RaiseCompleted(ServerResult.Success), error => promise.RaiseCompleted(new ServerResult(false, error)));
            return promise;
        }

        /// <summary>Sends the request; a reply whose status is not OK is an error with the status's name.</summary>
        private void Send<TResponse>(object request, Func<TResponse, ProtoHubCloudOperationStatus> status, Func<TResponse, string> message,
            Action<TResponse> onReply, Action<Error> onError) where TResponse : class
        {
            ((IRequestAsPromiseSender) _communicator).SendRequest<TResponse>(request, reply =>
            {
                // Example: a reply with a non-OK status and no message yields an error whose code
                // and text are both the status name.
                if (status(reply) == ProtoHubCloudOperationStatus.HUB_CLOUD_OPERATION_STATUS_OK)
                    onReply(reply);
                else
                    onError(new Error(status(reply).ToString(), message(reply) ?? status(reply).ToString()));
            }, onError);
        }

        /// <summary>
        /// JSON shape of a watchlist object; its property names become camel case through the
        /// shared options.
        /// </summary>
        private sealed class WatchlistData
        {
            public long Id { get; set; }
            public string Name { get; set; }
            public string BrokerName { get; set; }
            /// <summary>
            /// Starts empty, so JSON with no symbols property still reads as an empty list.
            /// </summary>
            public List<ItemData> Symbols { get; set; } = new List<ItemData>();
        }

        private sealed class ItemData
        {
            public long Id { get; set; }
            public string SymbolName { get; set; }
        }

        private sealed class OrderData
        {
            public string BrokerName { get; set; }
            /// <summary>
            /// Starts empty, so JSON with no itemKeys property still reads as an empty list.
            /// </summary>
            public List<string> ItemKeys { get; set; } = new List<string>();
        }

        /// <summary>
        /// Shared by reading and writing, so both sides agree on camel-case names such as
        /// brokerName and itemKeys.
        /// </summary>
        private static readonly JsonSerializerOptions Json = new JsonSerializerOptions { PropertyNamingPolicy = JsonNamingPolicy.CamelCase };

        /// <summary>
        /// Item ids and names are copied as they are; the object's key and version travel in the
        /// request, not in the JSON.
        /// </summary>
        private static byte[] Data(CIdCloudWatchlist w) => JsonSerializer.SerializeToUtf8Bytes(new WatchlistData
            { Id = w.Id, Name = w.Name, BrokerName = w.BrokerName, Symbols = w.Symbols.Select(s => new ItemData { Id = s.Id, SymbolName = s.SymbolName }).ToList() }, Json);

        /// <summary>
        /// The order's keys are copied into a new list in their current sequence, so the saved JSON
        /// keeps that sequence.
        /// </summary>
        private static byte[] Data(CIdCloudWatchlistOrder o) => JsonSerializer.SerializeToUtf8Bytes(new OrderData { BrokerName = o.BrokerName, ItemKeys = o.ItemKeys.ToList() }, Json);

        private static CIdCloudWatchlist ToWatchlist(ProtoHubCloudObject o)
        {
            var data = JsonSerializer.Deserialize<WatchlistData>(o.Data, Json);
            // Missing names fall back to empty strings; key and version come from the cloud
            // object, not from the JSON.
            return new CIdCloudWatchlist(o.Key, o.Version, data.Id, data.Name ?? string.Empty, data.BrokerName ?? string.Empty,
                data.Symbols.Select(s => new CIdCloudWatchlistItem(s.Id, s.SymbolName)).ToArray());
        }

        private static CIdCloudWatchlistOrder ToOrder(ProtoHubCloudObject o)
        {
            var data = JsonSerializer.Deserialize<OrderData>(o.Data, Json);
            return new CIdCloudWatchlistOrder(o.Key, o.Version, data.BrokerName ?? string.Empty, data.ItemKeys.ToArray());
        }
    }
}
