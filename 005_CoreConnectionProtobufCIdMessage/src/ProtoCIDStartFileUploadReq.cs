/*
 * Describes a file to be uploaded, by FileName, FileSize and BrokerName, as a protobuf-net message
 * tagged CID_START_FILE_UPLOAD_REQ by default. All three data fields are required, and the tag is
 * sent only after it is set. Unlike ProtoCIDManagerStartFileUploadReq, it has no UserId or
 * RegionId.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages {
    [ProtoContract]
    public class ProtoCIDStartFileUploadReq : IExtensible, ILoggableProtoObject, IHasPayloadType {
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_START_FILE_UPLOAD_REQ)]
        public ProtoCHPayloadType PayloadType {
            // Returns CID_START_FILE_UPLOAD_REQ while nothing has been assigned.
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_START_FILE_UPLOAD_REQ;
            set => __pbn__PayloadType = value;
        }

        /// <summary>
        /// ResetPayloadType sets the field back to null, which stops field 1 from being written.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [ProtoMember(2, IsRequired = true, Name = @"fileName")]
        public string FileName { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"fileSize")]
        public long FileSize { get; set; }

        [ProtoMember(4, IsRequired = true, Name = @"brokerName")]
        public string BrokerName { get; set; }

        /// <summary>
        /// Logs all three data fields, in alphabetical order of name.
        /// </summary>
        public void Log(IProtoLogBuilder builder) {
            builder.Property(BrokerName, nameof(BrokerName))
                .Property(FileName, nameof(FileName))
                .Property(FileSize, nameof(FileSize));
        }

        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        private ProtoCHPayloadType? __pbn__PayloadType;
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }
}
