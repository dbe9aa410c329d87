/*
 * Keeps a lightweight, mutable view of a symbol: identity, description, listing flags, sorting
 * number, tags and category. AssetClass is read from the category. The constructor builds a
 * SymbolPersistenceId from the name and the optional unifiedId, and Update later overwrites every
 * property from another ILightSymbol.
 */
using System.Diagnostics;

namespace Common.Domain.Symbols
{
    [DebuggerDisplay("{Name}, {Id}")]
    public class LightSymbol:ILightSymbol
    {
        public LightSymbol(long id, string name, string description, bool enabled, bool isInPopularMarkets, decimal sortingNumber, string tags, ISymbolCategory symbolCategory, int? unifiedId)
        {
            Name = name;
            Id = id;
            Description = description;
            IsEnabled = enabled;
            IsInPopularMarkets = isInPopularMarkets;
            SortingNumber = sortingNumber;
            Tags = tags;
            SymbolCategory = symbolCategory;
            PersistenceId = new SymbolPersistenceId(name, unifiedId);
        }

        public SymbolPersistenceId PersistenceId { get; private set; }
        public string Name { get; private set; }
        public long Id { get; private set; }
        public string Description { get; private set; }
        public bool IsEnabled { get; private set; }
        public bool IsInPopularMarkets { get; private set; }
        public decimal SortingNumber { get; private set; }
        public string Tags { get; private set; }
        public ISymbolCategory SymbolCategory { get; private set; }
        /// <summary>
        /// This is read through SymbolCategory on each access, so it follows a category replaced by
        /// Update.
        /// </summary>
        public IAssetClass AssetClass => this.SymbolCategory.AssetClass;

        /// <summary>
        /// Every property is assigned, Id included, so this instance takes on the identity of
        /// newSymbol. The persistence id is taken from newSymbol rather than rebuilt from the new
        /// name.
        /// </summary>
        public void Update(ILightSymbol newSymbol)
        {
            Name = newSymbol.Name;
            Id = newSymbol.Id;
            Description = newSymbol.Description;
            IsEnabled = newSymbol.IsEnabled;
            IsInPopularMarkets = newSymbol.IsInPopularMarkets;
            SortingNumber = newSymbol.SortingNumber;
            Tags = newSymbol.Tags;
            SymbolCategory = newSymbol.SymbolCategory;
            PersistenceId = newSymbol.PersistenceId;
        }
    }
}
