/*
 * Sends one piece of an upload for FileId: Content holds the bytes, and IsLast marks the final
 * piece. The tag defaults to CID_MANAGER_FILE_UPLOAD_REQ, and the three data fields are required.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages {
    [ProtoContract]
    public class ProtoCIDManagerFileUploadReq : IExtensible, ILoggableProtoObject, IHasPayloadType {
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_MANAGER_FILE_UPLOAD_REQ)]
        public ProtoCHPayloadType PayloadType {
            // Reports CID_MANAGER_FILE_UPLOAD_REQ while the backing field is null.
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_FILE_UPLOAD_REQ;
            set => __pbn__PayloadType = value;
        }

        /// <summary>
        /// Field 1 goes on the wire only after PayloadType is assigned. ResetPayloadType undoes
        /// that.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [ProtoMember(2, IsRequired = true, Name = @"fileId")]
        public long FileId { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"isLast")]
        public bool IsLast { get; set; }

        [ProtoMember(4, IsRequired = true, Name = @"content")]
        public byte[] Content { get; set; }

        /// <summary>
        /// Unlike ProtoCIDFileUploadReq, this Log passes Content to the builder as well as FileId
        /// and IsLast.
        /// </summary>
        public void Log(IProtoLogBuilder builder) {
            builder.Property(Content, nameof(Content))
                .Property(FileId, nameof(FileId))
                .Property(IsLast, nameof(IsLast));
        }

        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        private ProtoCHPayloadType? __pbn__PayloadType;
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }
}
