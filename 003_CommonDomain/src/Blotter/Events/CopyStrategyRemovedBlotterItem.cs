/*
 * Wraps an ICopyStrategyEventInfo in a blotter item whose fixed type is
 * CopyStrategyProviderRemoved; only that value sets it apart from the other CopyStrategy items.
 */
using System;

namespace Common.Domain.Blotter.Events
{
    public class CopyStrategyRemovedBlotterItem : BlotterItemBase, ICopyStrategyRemovedBlotterItem
    {
        public CopyStrategyRemovedBlotterItem(long dynamicAndNotUniqueId, DateTime utcItemTime, string analyticItemType, ICopyStrategyEventInfo eventInfo)
            : base(dynamicAndNotUniqueId, BlotterItemType.CopyStrategyProviderRemoved, utcItemTime, analyticItemType)
        {
            EventInfo = eventInfo;
        }

        public ICopyStrategyEventInfo EventInfo { get; }
    }
}
