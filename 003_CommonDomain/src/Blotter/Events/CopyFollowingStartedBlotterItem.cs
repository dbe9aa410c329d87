/*
 * Wraps an ICopyInvestmentEventInfo in a blotter item with the fixed CopyFollowingStarted type.
 * Apart from that type it is built the same way as the other CopyFollowing items.
 */
using System;

namespace Common.Domain.Blotter.Events
{
    public class CopyFollowingStartedBlotterItem : BlotterItemBase, ICopyFollowingStartedBlotterItem
    {
        public CopyFollowingStartedBlotterItem(long dynamicAndNotUniqueId, DateTime utcItemTime, string analyticItemType, ICopyInvestmentEventInfo copyInvestmentEventInfo) 
            : base(dynamicAndNotUniqueId, BlotterItemType.CopyFollowingStarted, utcItemTime, analyticItemType)
        {
            EventInfo = copyInvestmentEventInfo;
        }

        public ICopyInvestmentEventInfo EventInfo { get; }
    }
}
