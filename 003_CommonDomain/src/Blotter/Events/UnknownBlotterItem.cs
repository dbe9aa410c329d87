/*
 * Represents an event with no dedicated blotter class, typed Unknown and keeping the raw protocol
 * event number.
 */
using System;

namespace Common.Domain.Blotter.Events
{
    public class UnknownBlotterItem : BlotterItemBase, IUnknownBlotterItem
    {
        public UnknownBlotterItem(long dynamicAndNotUniqueId, DateTime utcItemTime, string analyticItemType, int protocolEventType) 
            : base(dynamicAndNotUniqueId, BlotterItemType.Unknown, utcItemTime, analyticItemType)
        {
            // The number is stored as given, with no lookup or range check.
            ProtocolEventType = protocolEventType;
        }

        public int ProtocolEventType { get; }
    }
}
