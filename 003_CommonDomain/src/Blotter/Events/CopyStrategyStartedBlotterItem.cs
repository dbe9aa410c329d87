/*
 * Wraps an ICopyStrategyEventInfo in a blotter item whose fixed type is
 * CopyStrategyProviderStarted; only that value sets it apart from the other CopyStrategy items.
 */
using System;

namespace Common.Domain.Blotter.Events
{
    public class CopyStrategyStartedBlotterItem : BlotterItemBase, ICopyStrategyStartedBlotterItem
    {
        public CopyStrategyStartedBlotterItem(long dynamicAndNotUniqueId, DateTime utcItemTime, string analyticItemType, ICopyStrategyEventInfo eventInfo)
            : base(dynamicAndNotUniqueId, BlotterItemType.CopyStrategyProviderStarted, utcItemTime, analyticItemType)
        {
            EventInfo = eventInfo;
        }

        public ICopyStrategyEventInfo EventInfo { get; }
    }
}
