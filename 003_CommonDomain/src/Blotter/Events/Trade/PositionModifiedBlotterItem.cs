/*
 * Blotter item for a modified position. It wraps the modification details and always reports the
 * PositionModified item type to its base.
 */
using Common.Domain.Extensions;

namespace Common.Domain.Blotter.Events.Trade
{
    public class PositionModifiedBlotterItem : BlotterItemBase, IPositionModifiedBlotterItem
    {
        public PositionModifiedBlotterItem(long dynamicAndNotUniqueId, System.DateTime utcItemTime,
            string analyticItemType, IPositionModifiedEventInfo eventInfo)
            : base(dynamicAndNotUniqueId, BlotterItemType, utcItemTime, analyticItemType)
        {
            EventInfo = eventInfo;
        }

        /// <summary>
        /// This is initialized before any instance exists, so the base constructor call reads it
        /// already set.
        /// </summary>
        public static readonly BlotterItemType BlotterItemType = BlotterItemType.PositionModified;

        public IPositionModifiedEventInfo EventInfo { get; }
    }
}
