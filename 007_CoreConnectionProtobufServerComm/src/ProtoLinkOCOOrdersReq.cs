/*
 * Defines a protobuf-net request message that names two orders by id, both required. Log reports
 * the two ids one after the other.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoLinkOCOOrdersReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;

        #region IExtensible Implementation

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        #endregion

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_LINK_OCO_ORDERS_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            // When no type has been assigned, the getter falls back to the link payload type,
            // which is the value the DefaultValue attribute declares.
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_LINK_OCO_ORDERS_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

        public void ResetPayloadType() => __pbn__PayloadType = default(ProtoCSPayloadType?);

        /// <summary>
        /// Required, so it is written as field 2 even when it is 0.
        /// </summary>
        [ProtoMember(2, Name = "orderId1", IsRequired = true)]
        public long OrderId1 { get; set; }

        /// <summary>
        /// Nothing in this class relates OrderId2 to OrderId1, so the same id can be assigned to
        /// both.
        /// </summary>
        [ProtoMember(3, Name = "orderId2", IsRequired = true)]
        public long OrderId2 { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(OrderId1)
                .Property(OrderId2);
        }

        uint IHasPayloadType.PayloadType
        {
            get => checked((uint)PayloadType);
        }
    }
}
