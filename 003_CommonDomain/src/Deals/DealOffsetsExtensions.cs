/*
 * Converts the Offsetting side of a deal's offsets into ClosingDealOffset records, one per entry
 * and in the same order.
 */
using System.Linq;

namespace Common.Domain.Deals
{
    public static class DealOffsetsExtensions
    {
        public static IClosingDealOffset[] IntoClosingDealOffsetArray(this IDealOffsets dealOffsets)
        {
            return dealOffsets.Offsetting.Select(CreateClosingDealOffset).ToArray();
        }

        private static IClosingDealOffset CreateClosingDealOffset(IOffset offset)
        {
            // The double execution price is cast to decimal, which throws OverflowException for
            // NaN, infinity or values outside decimal's range.
            return new ClosingDealOffset(offset.DealId, offset.Volume, offset.ExecutionTime, (decimal)offset.ExecutionPrice);
        }
    }
}
