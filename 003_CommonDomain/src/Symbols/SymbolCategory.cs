/*
 * Describes one category of symbols within an asset class. It has display settings that callers
 * can change (name, colour, expanded state, default flag, sort order). The id, asset class and
 * depth-of-market flag are fixed at construction.
 */
using Core.Framework.Extension.System;

namespace Common.Domain.Symbols
{
    /// <summary>A category of the symbol tree, inside an asset class.</summary>
    public class SymbolCategory : ISymbolCategory
    {
        /// <summary>
        /// For a category known only by its id: the name is empty, the sort number is 0 and all
        /// three flags are false.
        /// </summary>
        public SymbolCategory(long id, IAssetClass assetClass)
            : this(id, assetClass, string.Empty, 0, false, false, false)
        {
        }

        public SymbolCategory(long id, IAssetClass assetClass, string name, int sortingNumber, bool expanded, bool isDefault, bool isDomEnabled)
        {
            Id = id;
            AssetClass = assetClass;
            Name = name;
            SortingNumber = sortingNumber;
            Expanded = expanded;
            IsDefault = isDefault;
            IsDomEnabled = isDomEnabled;
        }

        public long Id { get; }
        public IAssetClass AssetClass { get; }
        public Color Color { get; set; }
        public bool Expanded { get; set; }
        public bool IsDefault { get; set; }
        public string Name { get; set; }
        public int SortingNumber { get; set; }
        public bool IsDomEnabled { get; }
    }
}
