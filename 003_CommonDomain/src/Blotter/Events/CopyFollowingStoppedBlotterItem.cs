/*
 * Wraps an ICopyInvestmentEventInfo in a blotter item with the fixed CopyFollowingStopped type.
 * Apart from that type it is built the same way as the other CopyFollowing items.
 */
using System;

namespace Common.Domain.Blotter.Events
{
    public class CopyFollowingStoppedBlotterItem : BlotterItemBase, ICopyFollowingStoppedBlotterItem
    {
        public CopyFollowingStoppedBlotterItem(long dynamicAndNotUniqueId, DateTime utcItemTime, string analyticItemType, ICopyInvestmentEventInfo copyInvestmentEventInfo)
            : base(dynamicAndNotUniqueId, BlotterItemType.CopyFollowingStopped, utcItemTime, analyticItemType)
        {
            EventInfo = copyInvestmentEventInfo;
        }

        public ICopyInvestmentEventInfo EventInfo { get; }
    }
}
