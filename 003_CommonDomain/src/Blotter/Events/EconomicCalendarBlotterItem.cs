/*
 * Holds an economic calendar event as a blotter entry whose event info can be replaced later. It
 * is the only item here that overrides Update and accepts a nullable id.
 */
using System;
using Common.Domain.EconomicCalendar;

namespace Common.Domain.Blotter.Events
{
    public class EconomicCalendarBlotterItem : BlotterItemBase, IEconomicCalendarBlotterItem
    {
        public static readonly BlotterItemType BlotterItemType = BlotterItemType.EconomicCalendar;

        public EconomicCalendarBlotterItem(long? dynamicAndNotUniqueId, DateTime utcItemTime, String analyticItemType, IEconomicEventInfo eventInfo) 
            : base(dynamicAndNotUniqueId, BlotterItemType, utcItemTime, analyticItemType)
        {
            EventInfo = eventInfo;
        }

        /// <summary>
        /// The private setter lets Update swap the info while keeping it read-only to other code.
        /// </summary>
        public IEconomicEventInfo EventInfo { get; private set; }

        public override void Update(IBlotterItem newItem)
        {
            // An explicit cast, so passing any other IBlotterItem type throws InvalidCastException
            // before anything changes. A null newItem throws on the next line.
            var eci = (EconomicCalendarBlotterItem) newItem;

            // EventInfo is replaced before base.Update runs, so the base update sees this item
            // with its new info already in place.
            EventInfo = eci.EventInfo;

            base.Update(newItem);
        }
    }
}
