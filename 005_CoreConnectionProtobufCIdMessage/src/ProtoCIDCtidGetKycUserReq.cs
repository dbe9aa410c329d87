/*
 * Defines the protobuf-net request for a user-side KYC lookup, identified by plant id and broker
 * name. Both strings use nullable backing fields. Their getters turn null into an empty string,
 * and ShouldSerialize reports whether a value was ever assigned, so only assigned fields are
 * written. The payload type defaults to CID_CTID_GET_KYC_USER_REQ and is exposed as a uint through
 * IHasPayloadType.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract()]
    public class ProtoCIDCtidGetKycUserReq : ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.ILoggableProtoObject, Core.Connection.Protobuf.Common.IHasPayloadType
    {
        private ProtoBuf.IExtension __pbn__extensionData;
        [ProtoBuf.ProtoMemberAttribute(1, Name = @"payloadType")]
        [System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_CTID_GET_KYC_USER_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? ProtoCHPayloadType.CID_CTID_GET_KYC_USER_REQ; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoBuf.ProtoMemberAttribute(2, Name = @"plantId")]
        [System.ComponentModel.DefaultValue("")]
        public string PlantId
        {
            // Null reads as an empty string. Assigning an empty string makes
            // ShouldSerializePlantId true, so an explicitly empty id is written while an unset one
            // is not.
            get { return __pbn__PlantId ?? ""; }
            set { __pbn__PlantId = value; }
        }
        public bool ShouldSerializePlantId() => __pbn__PlantId != null;
        public void ResetPlantId() => __pbn__PlantId = null;
        private string __pbn__PlantId;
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

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) 
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        public void Log(IProtoLogBuilder builder)
        {
            // Each value is passed together with its ShouldSerialize result, so the builder learns
            // whether the field was set, not just its value. BrokerName is logged before PlantId.
            builder.Property(this.BrokerName, this.ShouldSerializeBrokerName(), "BrokerName").Property(this.PlantId, this.ShouldSerializePlantId(), "PlantId");
        }

        uint IHasPayloadType.PayloadType => (uint) PayloadType;
    }
}
