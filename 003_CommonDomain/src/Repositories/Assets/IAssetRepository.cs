/*
 * Looks up assets by id or by name, and each lookup returns an IPromise of AssetPromiseResult
 * instead of a direct value, with a CancellationToken for the pending request. Contains checks
 * whether an IAsset is held, and extended ready status comes from the base interface.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using Common.Domain.Application.Ready;
using Common.Domain.Promises;
using Common.Domain.Symbols;

namespace Common.Domain.Repositories.Assets
{
    public interface IAssetRepository : IReadyStatusProviderExtended
    {
        [SuppressMessage("ReSharper", "IdentifierTypo")]
        IPromise<AssetPromiseResult> GetAssetByIdAsync(long assetId, CancellationToken token);
        
        [SuppressMessage("ReSharper", "IdentifierTypo")]
        IPromise<AssetPromiseResult> GetAssetByNameAsync(string assetName, CancellationToken token);
        
        bool Contains(IAsset asset);
    }
}
