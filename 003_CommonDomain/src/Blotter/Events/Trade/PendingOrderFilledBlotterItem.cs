/*
 * Wraps an IPendingOrderFilledEventInfo in a read-only blotter entry of the fixed
 * PendingOrderFilled type.
 */
using System;

namespace Common.Domain.Blotter.Events.Trade
{
    public class PendingOrderFilledBlotterItem : BlotterItemBase, IPendingOrderFilledBlotterItem
    {
        /// <summary>
        /// A static field named like the enum type, read by the base call below; it is set before
        /// any instance is built.
        /// </summary>
        public static readonly BlotterItemType BlotterItemType = BlotterItemType.PendingOrderFilled;

        public PendingOrderFilledBlotterItem(long dynamicAndNotUniqueId, DateTime utcItemTime, string analyticItemType, IPendingOrderFilledEventInfo eventInfo) 
            : base(dynamicAndNotUniqueId, BlotterItemType, utcItemTime, analyticItemType)
        {
            EventInfo = eventInfo;
        }

        public IPendingOrderFilledEventInfo EventInfo { get; }
    }
}
