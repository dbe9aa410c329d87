/*
 * Opens an upload by describing the file as a protobuf-net message tagged
 * CID_MANAGER_START_FILE_UPLOAD_REQ by default. The description is UserId, FileName, FileSize and
 * BrokerName, plus an optional RegionId. Fields 2 to 5 are required, while RegionId and the tag
 * are written only when set.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages {
    [ProtoContract]
    public class ProtoCIDManagerStartFileUploadReq : IExtensible, ILoggableProtoObject, IHasPayloadType {
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_MANAGER_START_FILE_UPLOAD_REQ)]
        public ProtoCHPayloadType PayloadType {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_START_FILE_UPLOAD_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [ProtoMember(2, IsRequired = true, Name = @"userId")]
        public long UserId { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"fileName")]
        public string FileName { get; set; }

        [ProtoMember(4, IsRequired = true, Name = @"fileSize")]
        public long FileSize { get; set; }

        [ProtoMember(5, IsRequired = true, Name = @"brokerName")]
        public string BrokerName { get; set; }

        [ProtoMember(6, IsRequired = false, Name = @"regionId")]
        public long RegionId {
            // Reads 0 for an unset region. Only ShouldSerializeRegionId separates that from an
            // explicit 0.
            get => __pbn__RegionId ?? default;
            set => __pbn__RegionId = value;
        }

        /// <summary>
        /// Tests the nullable field, not the value, so RegionId = 0 is still sent as field 6.
        /// </summary>
        public bool ShouldSerializeRegionId() => __pbn__RegionId != null;
        public void ResetRegionId() => __pbn__RegionId = null;

        /// <summary>
        /// Logs every data field. RegionId goes in with a flag from ShouldSerializeRegionId saying
        /// whether it was set.
        /// </summary>
        public void Log(IProtoLogBuilder builder) {
            builder.Property(BrokerName, nameof(BrokerName))
                .Property(FileName, nameof(FileName))
                .Property(FileSize, nameof(FileSize))
                .Property(RegionId, ShouldSerializeRegionId(), nameof(RegionId))
                .Property(UserId, nameof(UserId));
        }

        uint IHasPayloadType.PayloadType => (uint) PayloadType;
        private ProtoCHPayloadType? __pbn__PayloadType;
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Stays null until RegionId is assigned, and becomes null again after ResetRegionId.
        /// </summary>
        private long? __pbn__RegionId;
    }
}
