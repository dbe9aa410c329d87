/*
 * Wraps an ICopyStrategyEventInfo in a blotter item whose type is the enum value
 * CopyStrategyProviderChanged, which is worded differently from the class name.
 */
using System;

namespace Common.Domain.Blotter.Events
{
    public class CopyStrategyChangedBlotterItem : BlotterItemBase, ICopyStrategyChangedBlotterItem
    {
        /// <summary>
        /// Search for CopyStrategyProviderChanged, not CopyStrategyChanged, when matching this item
        /// by type.
        /// </summary>
        public CopyStrategyChangedBlotterItem(long dynamicAndNotUniqueId, DateTime utcItemTime, string analyticItemType, ICopyStrategyEventInfo eventInfo)
            : base(dynamicAndNotUniqueId, BlotterItemType.CopyStrategyProviderChanged, utcItemTime, analyticItemType)
        {
            EventInfo = eventInfo;
        }

        public ICopyStrategyEventInfo EventInfo { get; }
    }
}
