/*
 * Defines the protobuf-net response to the user KYC lookup, carrying one nested KYC record in
 * Data. The payload type defaults to CID_CTID_GET_KYC_USER_RES and is written only when assigned.
 * IHasPayloadType exposes it as a uint, and unknown fields are kept in the extension object.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract()]
    public class ProtoCIDCtidGetKycUserRes : ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.IHasPayloadType, Core.Connection.Protobuf.Common.ILoggableProtoObject
    {
        private ProtoBuf.IExtension __pbn__extensionData;
        [ProtoBuf.ProtoMember(1, Name=@"payloadType")]
        [System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_CTID_GET_KYC_USER_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? ProtoCHPayloadType.CID_CTID_GET_KYC_USER_RES; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Required member with no default and no presence check, so it is null until assigned.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"data")]
        public Core.Connection.Protobuf.CId.Messages.ProtoCIDCtidKyc Data { get; set; }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) 
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Only Data is logged.
            protoLogger.Property(this.Data, "Data");
        }
    }
}
