/*
 * Defines a protobuf-net event message about a pair of order ids and whether they are linked. All
 * three data fields are required plain properties, written even at their defaults. The payload
 * type falls back to this event's own code.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoOCOOrdersLinkageEvent : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        private IExtension __pbn__extensionData;

        private ProtoCSPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_OCO_ORDERS_LINKAGE_EVENT)]
        public ProtoCSPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_OCO_ORDERS_LINKAGE_EVENT; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// The two ids form an unordered pair as far as this class goes. Nothing here checks that
        /// they differ or are non-zero.
        /// </summary>
        [ProtoMember(2, Name = @"orderId1", IsRequired = true)]
        public ulong OrderId1 { get; set; }

        [ProtoMember(3, Name = @"orderId2", IsRequired = true)]
        public ulong OrderId2 { get; set; }

        [ProtoMember(4, Name = @"linked", IsRequired = true)]
        public bool Linked { get; set; }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // None of these values take a presence flag, because required fields are always
            // present.
            protoLogger
                .Property(Linked, nameof(Linked))
                .Property(OrderId1, nameof(OrderId1))
                .Property(OrderId2, nameof(OrderId2));
        }
    }
}
