/*
 * Defines the protobuf-net request for a broker to upload a KYC document for a user. UserId, Type,
 * Content and DocumentDisplayName are required plain properties, so they are written on every
 * serialization. BrokerName and RegionId are optional nullable-backed fields, written only after
 * assignment. The payload type defaults to CID_CTID_KYC_DOCUMENT_UPLOAD_BROKER_REQ and is exposed
 * as a uint through IHasPayloadType.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract()]
    public class ProtoCIDCtidKycDocumentUploadBrokerReq : ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.IHasPayloadType, Core.Connection.Protobuf.Common.ILoggableProtoObject
    {
        private ProtoBuf.IExtension __pbn__extensionData;
        [ProtoBuf.ProtoMemberAttribute(1, Name = @"payloadType")]
        [System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_CTID_KYC_DOCUMENT_UPLOAD_BROKER_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? ProtoCHPayloadType.CID_CTID_KYC_DOCUMENT_UPLOAD_BROKER_REQ; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Unlike the optional fields, UserId has no nullable backing field or ShouldSerialize
        /// method. With IsRequired it is written even when it is 0.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = @"userId")]
        public long UserId { get; set; }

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

        /// <summary>
        /// Tag 6 is declared ahead of tags 4 and 5. The wire layout follows the tag numbers, not
        /// declaration order. The initializer means a new message carries DOCUMENT_TYPE_ID unless
        /// changed.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(6, IsRequired = true, Name = @"type")]
        public ProtoCIDCtidKycDocumentType Type { get; set; } = ProtoCIDCtidKycDocumentType.DOCUMENT_TYPE_ID;

        /// <summary>
        /// No initializer, so Content and DocumentDisplayName are null until assigned.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name = @"content")]
        public string Content { get; set; }

        [ProtoBuf.ProtoMemberAttribute(5, IsRequired = true, Name = @"documentDisplayName")]
        public string DocumentDisplayName { get; set; }

        [ProtoBuf.ProtoMemberAttribute(7, Name = @"regionId")]
        public long RegionId
        {
            // When unset, this reads as 0. ShouldSerializeRegionId separates that case from an
            // explicitly assigned 0, which is written.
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

        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Logs Content, DocumentDisplayName, Type and UserId in that order. BrokerName and
            // RegionId are not logged.
            protoLogger.Property(this.Content, "Content").Property(this.DocumentDisplayName, "DocumentDisplayName").Property(this.Type, "Type").Property(this.UserId, "UserId");
        }
    }
}
