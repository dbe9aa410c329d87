/*
 * Reply carrying one required FileId, tagged CID_MANAGER_START_FILE_UPLOAD_RES by default. The tag
 * is written only once it has been assigned.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages {
    [ProtoContract]
    public class ProtoCIDManagerStartFileUploadRes : IExtensible, ILoggableProtoObject, IHasPayloadType {
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_MANAGER_START_FILE_UPLOAD_RES)]
        public ProtoCHPayloadType PayloadType {
            // A null backing field means the tag was never set, so the getter supplies the
            // default.
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_START_FILE_UPLOAD_RES;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [ProtoMember(2, IsRequired = true, Name = @"fileId")]
        public long FileId { get; set; }

        /// <summary>
        /// Logs FileId only; the payload type is not logged.
        /// </summary>
        public void Log(IProtoLogBuilder builder) {
            builder.Property(FileId, nameof(FileId));
        }

        /// <summary>
        /// Exposes the tag as a uint through IHasPayloadType.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint) PayloadType;
        private ProtoCHPayloadType? __pbn__PayloadType;
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }
}
