/*
 * Holds an asset's id, display name and digits. Two infos are equal only when all three fields
 * match.
 */
namespace Common.Domain.Symbols
{
    /// <summary>An asset's id, display name and digits; equal when all three are.</summary>
    public class AssetInfo : IAssetInfo
    {
        public AssetInfo(long id, string displayName, int digits)
        {
            Id = id;
            DisplayName = displayName;
            Digits = digits;
        }

        public long Id { get; }
        public string DisplayName { get; }
        public int Digits { get; }

        public bool Equals(IAssetInfo other) => other != null && Id == other.Id && DisplayName == other.DisplayName && Digits == other.Digits;

        public override bool Equals(object obj) => Equals(obj as IAssetInfo);

        /// <summary>
        /// Only Id feeds the hash. Equal infos always share an Id, so their hashes agree, while
        /// infos with different names but the same Id simply collide.
        /// </summary>
        public override int GetHashCode() => Id.GetHashCode();
    }
}
