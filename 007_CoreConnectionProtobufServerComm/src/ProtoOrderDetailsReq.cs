/*
 * A protobuf-net request that names one order by its id. Through IRequestableById, a caller can
 * fill that id with SetId instead of setting OrderId directly.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Interfaces;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoOrderDetailsReq : IExtensible, IHasPayloadType, ILoggableProtoObject, IRequestableById<ProtoOrderDetailsReq>
    {
        private IExtension __pbn__extensionData;

        [ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_ORDER_DETAILS_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            // Falls back to PROTO_ORDER_DETAILS_REQ when unset, so the payload number is always
            // defined.
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_ORDER_DETAILS_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// IsRequired makes protobuf-net write OrderId even when it holds 0.
        /// </summary>
        [ProtoMember(2, Name = "orderId", IsRequired = true)]
        public long OrderId { get; set; }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
        public void Log(IProtoLogBuilder protoLogger) => protoLogger.Property(OrderId);
        /// <summary>
        /// SetId writes the same value that OrderId returns; for example, SetId(42) leaves OrderId
        /// at 42 and field 2 encodes 42.
        /// </summary>
        public void SetId(long value) => OrderId = value;
    }
}
