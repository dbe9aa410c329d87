/*
 * Defines the protobuf-net request to submit KYC, identified by plant id and broker name. Both are
 * optional strings with nullable backing fields. They read as empty strings when unset and are
 * written only after assignment. The payload type defaults to CID_CTID_SUBMIT_KYC_REQ and is
 * exposed as a uint through IHasPayloadType.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract()]
    public class ProtoCIDCtidSubmitKycReq : ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.IHasPayloadType, Core.Connection.Protobuf.Common.ILoggableProtoObject
    {
        private ProtoBuf.IExtension __pbn__extensionData;
        [ProtoBuf.ProtoMemberAttribute(1, Name = @"payloadType")]
        [System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_CTID_SUBMIT_KYC_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? ProtoCHPayloadType.CID_CTID_SUBMIT_KYC_REQ; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoBuf.ProtoMemberAttribute(2, Name = @"plantId")]
        [System.ComponentModel.DefaultValue("")]
        public string PlantId
        {
            // Null reads as an empty string. An explicitly assigned empty string makes
            // ShouldSerializePlantId true, so it is written.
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
            // Same pattern as PlantId: ResetBrokerName returns the field to the unset, unwritten
            // state.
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

        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Only PlantId is logged; BrokerName is left out.
            protoLogger.Property(this.PlantId, "PlantId");
        }
    }
}
