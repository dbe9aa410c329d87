using Common.Domain.Promises;
using Common.Domain.Symbols;

namespace Common.Domain.Repositories.Assets
{
    /// <summary>
    /// Result of an asset lookup; Asset is set only on success.
    /// </summary>
    public class AssetPromiseResult : PromiseResult
    {
        public AssetPromiseResult(IAsset asset) : base(asset != null)
        {
            Asset = asset;
        }

        public IAsset Asset { get; }
    }
}
