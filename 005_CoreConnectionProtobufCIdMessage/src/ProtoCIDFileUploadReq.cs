/*
 * Sends one piece of an upload: Content holds the bytes for FileId, and IsLast marks the final
 * piece. Field 1 defaults to CID_FILE_UPLOAD_REQ and is written only once set. The three data
 * fields are required.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages {
    [ProtoContract]
    public class ProtoCIDFileUploadReq : IExtensible, IHasPayloadType, ILoggableProtoObject {
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_FILE_UPLOAD_REQ)]
        public ProtoCHPayloadType PayloadType {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_FILE_UPLOAD_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [ProtoMember(2, IsRequired = true, Name = @"fileId")]
        public long FileId { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"isLast")]
        public bool IsLast { get; set; }

        [ProtoMember(4, IsRequired = true, Name = @"content")]
        public byte[] Content { get; set; }

        uint IHasPayloadType.PayloadType => (uint) PayloadType;


        /// <summary>
        /// Logs IsLast and FileId only, and Content is not passed to the builder.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger) {
            protoLogger.Property(IsLast, nameof(IsLast))
                .Property(FileId, nameof(FileId));
        }

        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Declared last but plays the same role as in the other messages. Null means the type tag
        /// was never set, so the getter supplies the default.
        /// </summary>
        private ProtoCHPayloadType? __pbn__PayloadType;
    }
}
