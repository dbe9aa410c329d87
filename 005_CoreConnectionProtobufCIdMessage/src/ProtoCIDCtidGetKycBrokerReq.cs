/*
 * Defines the protobuf-net request message for a broker-side KYC lookup by user id, broker name
 * and region. Each optional field is stored in a nullable backing field. The public property
 * returns a default when that field is null. The paired ShouldSerialize and Reset methods let
 * protobuf-net write a field only after it has been assigned. Unknown wire fields go to the
 * extension object, and IHasPayloadType exposes the payload type as a uint.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract()]
    public class ProtoCIDCtidGetKycBrokerReq : ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.IHasPayloadType, Core.Connection.Protobuf.Common.ILoggableProtoObject
    {
        /// <summary>
        /// Holds unknown fields that protobuf-net reads from the wire; it is created on demand
        /// through GetExtensionObject.
        /// </summary>
        private ProtoBuf.IExtension __pbn__extensionData;
        [ProtoBuf.ProtoMemberAttribute(1, Name = @"payloadType")]
        [System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_CTID_GET_KYC_BROKER_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            // When unset, this reads as CID_CTID_GET_KYC_BROKER_REQ but is not written, because
            // ShouldSerializePayloadType stays false until a value is assigned.
            get { return __pbn__PayloadType ?? ProtoCHPayloadType.CID_CTID_GET_KYC_BROKER_REQ; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoBuf.ProtoMemberAttribute(2, Name = @"userId")]
        public long UserId
        {
            // When unset, this reads as 0. Assigning 0 still makes the backing field non-null, so
            // ShouldSerializeUserId returns true and the 0 is written.
            get { return __pbn__UserId.GetValueOrDefault(); }
            set { __pbn__UserId = value; }
        }
        public bool ShouldSerializeUserId() => __pbn__UserId != null;
        public void ResetUserId() => __pbn__UserId = null;
        private long? __pbn__UserId;
        [ProtoBuf.ProtoMemberAttribute(3, Name = @"brokerName")]
        [System.ComponentModel.DefaultValue("")]
        public string BrokerName
        {
            get { return __pbn__BrokerName ?? ""; }
            set { __pbn__BrokerName = value; }
        }
        public bool ShouldSerializeBrokerName() => __pbn__BrokerName != null;
        public void ResetBrokerName() => __pbn__BrokerName = null;
        private string __pbn__BrokerName;

        [ProtoBuf.ProtoMemberAttribute(4, Name = @"regionId")]
        public long RegionId
        {
            get { return __pbn__RegionId.GetValueOrDefault(); }
            set { __pbn__RegionId = value; }
        }
        public bool ShouldSerializeRegionId() => __pbn__RegionId != null;
        public void ResetRegionId() => __pbn__RegionId = null;
        private long? __pbn__RegionId;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) 
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        /// <summary>
        /// Explicit implementation that casts the enum to uint, so code typed against
        /// IHasPayloadType sees the numeric payload type.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Only UserId is passed to the log builder; BrokerName and RegionId are not logged.
            protoLogger.Property(this.UserId, "UserId");
        }
    }
}
