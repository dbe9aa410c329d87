/*
 * Wraps an ICopyInvestmentEventInfo in a blotter item with the fixed
 * CopyFollowingStrategyProviderResumed type. It shares its info type and constructor shape with
 * the other CopyFollowing items, so the item type alone marks this event.
 */
using System;

namespace Common.Domain.Blotter.Events
{
    public class CopyFollowingStrategyProviderResumedBlotterItem : BlotterItemBase, ICopyFollowingStrategyProviderResumedBlotterItem
    {
        public CopyFollowingStrategyProviderResumedBlotterItem(long dynamicAndNotUniqueId, DateTime utcItemTime, string analyticItemType, ICopyInvestmentEventInfo eventInfo)
            : base(dynamicAndNotUniqueId, BlotterItemType.CopyFollowingStrategyProviderResumed, utcItemTime, analyticItemType)
        {
            EventInfo = eventInfo;
        }

        public ICopyInvestmentEventInfo EventInfo { get; }
    }
}
