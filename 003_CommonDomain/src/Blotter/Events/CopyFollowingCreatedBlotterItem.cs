/*
 * Wraps an ICopyInvestmentEventInfo in a blotter item with the fixed CopyFollowingCreated type.
 * The same info type is used by the other CopyFollowing items, so only the item type tells them
 * apart.
 */
using System;

namespace Common.Domain.Blotter.Events
{
    public class CopyFollowingCreatedBlotterItem : BlotterItemBase, ICopyFollowingCreatedBlotterItem
    {
        public CopyFollowingCreatedBlotterItem(long dynamicAndNotUniqueId, DateTime utcItemTime, string analyticItemType, ICopyInvestmentEventInfo copyInvestmentEventInfo)
            : base(dynamicAndNotUniqueId, BlotterItemType.CopyFollowingCreated, utcItemTime, analyticItemType)
        {
            EventInfo = copyInvestmentEventInfo;
        }

        public ICopyInvestmentEventInfo EventInfo { get; }
    }
}
