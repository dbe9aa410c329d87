/*
 * Wraps an ICopyStrategyEventInfo in a blotter item whose fixed type is
 * CopyStrategyProviderStopped; only that value sets it apart from the other CopyStrategy items.
 */
using System;

namespace Common.Domain.Blotter.Events
{
    public class CopyStrategyStoppedBlotterItem : BlotterItemBase, ICopyStrategyStoppedBlotterItem
    {
        public CopyStrategyStoppedBlotterItem(long dynamicAndNotUniqueId, DateTime utcItemTime, string analyticItemType, ICopyStrategyEventInfo eventInfo)
            : base(dynamicAndNotUniqueId, BlotterItemType.CopyStrategyProviderStopped, utcItemTime, analyticItemType)
        {
            EventInfo = eventInfo;
        }

        public ICopyStrategyEventInfo EventInfo { get; }
    }
}
