/*
 * Defines the protobuf-net response to the broker KYC lookup, carrying one nested KYC record in
 * Data. The payload type defaults to CID_CTID_GET_KYC_BROKER_RES and is written only once set.
 * IHasPayloadType exposes it as a uint, and unknown wire fields are kept in the extension object.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract()]
    public class ProtoCIDCtidGetKycBrokerRes : ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.IHasPayloadType, Core.Connection.Protobuf.Common.ILoggableProtoObject
    {
        private ProtoBuf.IExtension __pbn__extensionData;
        [ProtoBuf.ProtoMemberAttribute(1, Name = @"payloadType")]
        [System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_CTID_GET_KYC_BROKER_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? ProtoCHPayloadType.CID_CTID_GET_KYC_BROKER_RES; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;

        /// <summary>
        /// IsRequired makes protobuf-net write this member with no presence check. It is a plain
        /// auto-property with no default, so it stays null until assigned.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = @"data")]
        public Core.Connection.Protobuf.CId.Messages.ProtoCIDCtidKyc Data { get; set; }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) 
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Logs only the nested Data object, not the payload type.
            protoLogger.Property(this.Data, "Data");
        }
    }
}
