/*
 * Wraps an IMarketOrderFilledEventInfo in a read-only blotter entry of the fixed MarketOrderFilled
 * type.
 */
using System;

namespace Common.Domain.Blotter.Events.Trade
{
    public class MarketOrderFilledBlotterItem : BlotterItemBase, IMarketOrderFilledBlotterItem
    {
        /// <summary>
        /// A static field named like the enum type, read by the base call below; it is set before
        /// any instance is built.
        /// </summary>
        public static readonly BlotterItemType BlotterItemType = BlotterItemType.MarketOrderFilled;

        public MarketOrderFilledBlotterItem(long dynamicAndNotUniqueId, DateTime utcItemTime, string analyticItemType, IMarketOrderFilledEventInfo eventInfo) 
            : base(dynamicAndNotUniqueId, BlotterItemType, utcItemTime, analyticItemType)
        {
            EventInfo = eventInfo;
        }

        public IMarketOrderFilledEventInfo EventInfo { get; }
    }
}
