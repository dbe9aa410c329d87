/*
 * Wraps an IOrderRejectedEventInfo in a read-only blotter entry of the fixed OrderRejected type.
 */
using System;

namespace Common.Domain.Blotter.Events.Trade
{
    public class OrderRejectedBlotterItem : BlotterItemBase, IOrderRejectedBlotterItem
    {
        /// <summary>
        /// A static field named like the enum type, read by the base call below; it is set before
        /// any instance is built.
        /// </summary>
        public static readonly BlotterItemType BlotterItemType = BlotterItemType.OrderRejected;

        public OrderRejectedBlotterItem(long dynamicAndNotUniqueId, DateTime utcItemTime, string analyticItemType, IOrderRejectedEventInfo eventInfo) 
            : base(dynamicAndNotUniqueId, BlotterItemType, utcItemTime, analyticItemType)
        {
            EventInfo = eventInfo;
        }

        public IOrderRejectedEventInfo EventInfo { get; }
    }
}
