/*
 * Defines the protobuf-net response to a broker KYC update. Its only field is the payload type,
 * which defaults to CID_CTID_KYC_UPDATE_BROKER_RES and is written only after assignment.
 * IHasPayloadType exposes it as a uint, and unknown wire fields are kept in the extension object.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract()]
    public class ProtoCIDCtidKycUpdateBrokerRes : ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.IHasPayloadType
    {
        private ProtoBuf.IExtension __pbn__extensionData;
        [ProtoBuf.ProtoMember(1, Name=@"payloadType")]
        [System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_CTID_KYC_UPDATE_BROKER_RES)]
        public ProtoCHPayloadType PayloadType
        {
            // Null yields the default response type, while ShouldSerializePayloadType stays false.
            get { return __pbn__PayloadType ?? ProtoCHPayloadType.CID_CTID_KYC_UPDATE_BROKER_RES; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) 
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        uint IHasPayloadType.PayloadType => (uint) PayloadType;
    }
}
