/*
 * Keeps the server's assets in a dictionary keyed by asset id and refills it from an asset list
 * request when built and again on every change of the connection's ready state. Each reload first
 * clears IsReady, and the reply sets it again. The lookups return promises. While the repository
 * is ready, a promise is completed at once from the dictionary. Otherwise it is completed when the
 * Ready event next fires, so a caller asking during a reload gets the new list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Domain.Symbols;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;

namespace Common.Domain.Repositories.Assets
{
    /// <summary>The trading server's assets, loaded each time the server connection gets ready; ready once they arrived.</summary>
    [Export(InstanceKind.Singleton, typeof(IAssetRepository))]
    public class AssetRepository : ReadyStatusProviderBase, IAssetRepository
    {
        private readonly IServerCommunicator _communicator;
        private readonly Dictionary<long, IAsset> _assets = new Dictionary<long, IAsset>();

        public AssetRepository(IServerCommunicator communicator)
        {
            _communicator = communicator;
            _communicator.IsReadyChanged += Load;
            Load();
        }

        private void Load()
        {
            // Cleared before the connection is checked, so a dropped connection also leaves the
            // repository not ready and new lookups wait.
            IsReady = false;
            if (!_communicator.IsReady)
                return;
            _communicator.SendRequest<ProtoAssetListRes>(new ProtoAssetListReq(), reply =>
            {
                _assets.Clear();
                // A later entry with the same id overwrites an earlier one. DisplayName falls back
                // to Name when it is null. The server's type is lowered by one before the cast, so
                // a server value of 1 becomes AssetType 0.
                foreach (var asset in reply.Asset)
                    _assets[asset.AssetId] = new Asset(new AssetInfo(asset.AssetId, asset.DisplayName ?? asset.Name, asset.Digits), asset.Name,
                        asset.CalendarAlias, asset.Description, (AssetType) ((int) asset.Type - 1), asset.DepositAsset, asset.Depositable, asset.Major);
                // Takes the connection's current state, so a reply that arrives after the
                // connection dropped does not mark the repository ready.
                IsReady = _communicator.IsReady;
            });
        }

        public IPromise<AssetPromiseResult> GetAssetByIdAsync(long assetId, CancellationToken token) =>
            Resolved(() => _assets.GetValueOrDefault(assetId));

        public IPromise<AssetPromiseResult> GetAssetByNameAsync(string assetName, CancellationToken token) =>
            Resolved(() => _assets.Values.FirstOrDefault(a => a.Name == assetName));

        public bool Contains(IAsset asset) => asset != null && _assets.ContainsKey(asset.AssetId);

        private IPromise<AssetPromiseResult> Resolved(System.Func<IAsset> find)
        {
            if (IsReady)
                return new Promise<AssetPromiseResult>(new AssetPromiseResult(find()));
            // Not loaded yet: answered once the list arrives.
            var promise = new Promise<AssetPromiseResult>();
            // Unsubscribes itself so the promise completes only once, and runs find only then,
            // against the freshly loaded dictionary.
            void OnReady()
            {
                Ready -= OnReady;
                promise.RaiseCompleted(new AssetPromiseResult(find()));
            }
            Ready += OnReady;
            return promise;
        }
    }
}
