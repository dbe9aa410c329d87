/*
 * Wraps an ICopyStrategyEventInfo in a blotter item whose fixed type is
 * CopyStrategyProviderCreated; only that value sets it apart from the other CopyStrategy items.
 */
using System;

namespace Common.Domain.Blotter.Events
{
    public class CopyStrategyCreatedBlotterItem : BlotterItemBase, ICopyStrategyCreatedBlotterItem
    {
        public CopyStrategyCreatedBlotterItem(long dynamicAndNotUniqueId, DateTime utcItemTime, string analyticItemType, ICopyStrategyEventInfo eventInfo)
            : base(dynamicAndNotUniqueId, BlotterItemType.CopyStrategyProviderCreated, utcItemTime, analyticItemType)
        {
            EventInfo = eventInfo;
        }

        public ICopyStrategyEventInfo EventInfo { get; }
    }
}
