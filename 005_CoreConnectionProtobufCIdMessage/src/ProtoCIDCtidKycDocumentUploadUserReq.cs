/*
 * Defines the protobuf-net request for a user to upload a KYC document. PlantId and BrokerName are
 * optional nullable-backed strings, written only after assignment. Type, Content and
 * DocumentDisplayName are required plain properties, written every time. The payload type defaults
 * to CID_CTID_KYC_DOCUMENT_UPLOAD_USER_REQ and is exposed as a uint through IHasPayloadType.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract()]
    public class ProtoCIDCtidKycDocumentUploadUserReq : ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.IHasPayloadType, Core.Connection.Protobuf.Common.ILoggableProtoObject
    {
        private ProtoBuf.IExtension __pbn__extensionData;
        [ProtoBuf.ProtoMemberAttribute(1, Name = @"payloadType")]
        [System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_CTID_KYC_DOCUMENT_UPLOAD_USER_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? ProtoCHPayloadType.CID_CTID_KYC_DOCUMENT_UPLOAD_USER_REQ; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoBuf.ProtoMemberAttribute(2, Name = @"plantId")]
        [System.ComponentModel.DefaultValue("")]
        public string PlantId
        {
            get { return __pbn__PlantId ?? ""; }
            set { __pbn__PlantId = value; }
        }
        public bool ShouldSerializePlantId() => __pbn__PlantId != null;
        public void ResetPlantId() => __pbn__PlantId = null;
        private string __pbn__PlantId;

        /// <summary>
        /// Declared before tags 3 and 4, but serialized by tag number. It starts as
        /// DOCUMENT_TYPE_ID, so a new message carries that type unless changed.
        /// </summary>
        [ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"type")]
        public ProtoCIDCtidKycDocumentType Type { get; set; } = ProtoCIDCtidKycDocumentType.DOCUMENT_TYPE_ID;

        /// <summary>
        /// Required with no initializer, so it is null until assigned.
        /// </summary>
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"content")]
        public string Content { get; set; }

        [ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"documentDisplayName")]
        public string DocumentDisplayName { get; set; }

        /// <summary>
        /// Optional field at tag 6. It reads as an empty string when unset and is written only
        /// after assignment.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(6, Name = @"brokerName")]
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

        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Content goes through StringProperty with an extra argument of 100, whereas the
            // broker upload request logs Content with plain Property. BrokerName is not logged.
            protoLogger.Property(this.PlantId, "PlantId").StringProperty(this.Content, "Content", 100).Property(this.DocumentDisplayName, "DocumentDisplayName").Property(this.Type, "Type");
        }
    }
}
