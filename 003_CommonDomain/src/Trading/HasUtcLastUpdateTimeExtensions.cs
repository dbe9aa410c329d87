/*
 * Compares two objects by their UTC last-update times; IsOlderThan is true only when the first is
 * strictly earlier, so equal times give false.
 */
using Common.Domain.Extensions;
using Common.Domain.Trading.Positions;

namespace Common.Domain.Trading
{
    public static class HasUtcLastUpdateTimeExtensions
    {
        public static bool IsOlderThan(this IHasUtcLastUpdateTime testedObject, IHasUtcLastUpdateTime otherObject)
        {
            return testedObject.UtcLastUpdateTime < otherObject.UtcLastUpdateTime;
        }
    }
}
