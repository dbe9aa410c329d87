
/*
 * Eight asset categories numbered from Currency as 0 to Other as 7.
 */
namespace Common.Domain.Symbols
{
    public enum AssetType
    {
        Currency,
        Metals,
        Indices,
        Commodity,
        Stock,
        Strategies,
        Crypto,
        Other
    }
}
