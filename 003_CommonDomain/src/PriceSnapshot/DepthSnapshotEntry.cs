/*
 * One depth entry with an optional bid and ask and a required volume.
 */
namespace Common.Domain.PriceSnapshot
{
    public class DepthSnapshotEntry : ISnapshotEntry
    {
        public decimal? Bid { get; set; }
        public decimal? Ask { get; set; }
        public decimal Volume { get; set; }
    }
}
