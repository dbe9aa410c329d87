/*
 * A protobuf-net request that carries one required LeverageId under the payload type
 * PROTO_RECALCULATE_DYNAMIC_LEVERAGE_REQ, and logs that id.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoRecalculateDynamicLeverageMarginReq : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;

        [ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_RECALCULATE_DYNAMIC_LEVERAGE_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            // The fallback enum value is PROTO_RECALCULATE_DYNAMIC_LEVERAGE_REQ, which is the
            // number IHasPayloadType reports.
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_RECALCULATE_DYNAMIC_LEVERAGE_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;


        /// <summary>
        /// Required, so protobuf-net writes it even when it is 0.
        /// </summary>
        [ProtoMember(2, Name = "leverageId", IsRequired = true)]
        public long LeverageId { get; set; }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Only LeverageId is logged.
            protoLogger.Property(LeverageId);
        }
    }
}
