/*
 * Protobuf-net event message that carries a required ProtoTrader in field 2 next to its payload
 * type tag, and logs that trader object as a single property.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract()]
    public class ProtoTraderUpdatedEvent : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_TRADER_UPDATED_EVENT)]
        public ProtoCSPayloadType PayloadType
        {
            // Falls back to the event constant when no payload type has been assigned.
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_TRADER_UPDATED_EVENT;
            set => __pbn__PayloadType = value;
        }

        /// <summary>
        /// IsRequired with no default, so Trader is null until set; the whole trader object is
        /// nested as field 2.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"trader")]
        public ProtoTrader Trader { get; set; }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger
                .Property(Trader, nameof(Trader));
        }

        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        private ProtoCSPayloadType? __pbn__PayloadType;
    }
}
