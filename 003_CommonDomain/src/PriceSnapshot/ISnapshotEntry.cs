/*
 * One price snapshot row, with a nullable bid and ask and a volume.
 */
namespace Common.Domain.PriceSnapshot
{
    public interface ISnapshotEntry
    {
        decimal? Bid { get; set; }
        decimal? Ask { get; set; }
        decimal Volume { get; set; }
    }
}
