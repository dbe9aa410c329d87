/*
 * Defines the protobuf-net request that names one deal by DealId. PayloadType reads
 * PROTO_MANUAL_DEAL_CLAIM_REQ when unset and is exposed as a uint through IHasPayloadType, and Log
 * records only DealId.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract()]
    public class ProtoManualDealClaimReq : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_MANUAL_DEAL_CLAIM_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_MANUAL_DEAL_CLAIM_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Required, so protobuf-net always writes tag 2, including the value 0 that a new instance
        /// starts with.
        /// </summary>
        [ProtoMember(2, Name = @"dealId", IsRequired = true)]
        public long DealId { get; set; }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        public void Log(IProtoLogBuilder protoLogger) => protoLogger.Property(DealId, nameof(DealId));
    }
}
