/*
 * Defines the protobuf-net request that names one deal by DealId. It has the same shape as the
 * claim request but uses PROTO_MANUAL_DEAL_UNCLAIM_REQ as the unset payload type, and Log records
 * only DealId.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract()]
    public class ProtoManualDealUnclaimReq : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_MANUAL_DEAL_UNCLAIM_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_MANUAL_DEAL_UNCLAIM_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Required, so tag 2 is always written, even while it still holds 0.
        /// </summary>
        [ProtoMember(2, Name = @"dealId", IsRequired = true)]
        public long DealId { get; set; }

        /// <summary>
        /// Exposes the enum value as its underlying uint for IHasPayloadType.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        public void Log(IProtoLogBuilder protoLogger) => protoLogger.Property(DealId, nameof(DealId));
    }
}
