/*
 * Blotter item for a closed position. It wraps the closing details and always reports the
 * PositionClosed item type to its base.
 */
using Common.Domain.Extensions;

namespace Common.Domain.Blotter.Events.Trade
{
    public class PositionClosedBlotterItem : BlotterItemBase, IPositionClosedBlotterItem
    {
        public PositionClosedBlotterItem(long dynamicAndNotUniqueId, System.DateTime utcItemTime,

            string analyticItemType, IPositionClosedEventInfo eventInfo)
            : base(dynamicAndNotUniqueId, BlotterItemType, utcItemTime, analyticItemType)
        {
            EventInfo = eventInfo;
        }

        /// <summary>
        /// Static initializers run before any instance constructor, so the base call above already
        /// receives this value.
        /// </summary>
        public static readonly BlotterItemType BlotterItemType = BlotterItemType.PositionClosed;

        public IPositionClosedEventInfo EventInfo { get; }
    }
}
