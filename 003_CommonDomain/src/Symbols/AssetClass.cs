/*
 * Holds an asset class's id, name, sorting number and lot flag, plus settable commission type and
 * session id.
 */
namespace Common.Domain.Symbols
{
    /// <summary>An asset class (Forex, Metals, Indices…) that symbol categories belong to.</summary>
    public class AssetClass : IAssetClass
    {
        /// <summary>
        /// Id 0, an empty name, sorting number 0 and no lots. CommissionType and SessionId keep
        /// their default values.
        /// </summary>
        public AssetClass()
            : this(0, string.Empty, 0, false)
        {
        }

        public AssetClass(long id, string name, decimal sortingNumber, bool tradeInLots)
        {
            Id = id;
            Name = name;
            SortingNumber = sortingNumber;
            TradeInLots = tradeInLots;
        }

        public long Id { get; }
        public string Name { get; }
        public decimal SortingNumber { get; }
        /// <summary>
        /// Sorting by name uses the name unchanged.
        /// </summary>
        public string SortingName => Name;
        public bool TradeInLots { get; set; }
        public CommissionType CommissionType { get; set; }
        public int SessionId { get; set; }
    }
}
