/*
 * Wraps an ICopyInvestmentEventInfo in a blotter item with the fixed
 * CopyFollowingStrategyProviderRemoved type. It shares its info type and constructor shape with
 * the other CopyFollowing items, so the item type alone marks this event.
 */
using System;

namespace Common.Domain.Blotter.Events
{
    public class CopyFollowingStrategyProviderRemovedBlotterItem : BlotterItemBase, ICopyFollowingStrategyProviderRemovedBlotterItem
    {
        public CopyFollowingStrategyProviderRemovedBlotterItem(long dynamicAndNotUniqueId, DateTime utcItemTime, string analyticItemType, ICopyInvestmentEventInfo eventInfo)
            : base(dynamicAndNotUniqueId, BlotterItemType.CopyFollowingStrategyProviderRemoved, utcItemTime, analyticItemType)
        {
            EventInfo = eventInfo;
        }

        public ICopyInvestmentEventInfo EventInfo { get; }
    }
}
