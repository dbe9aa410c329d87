/*
 * Carries one chunk of a downloaded file as a protobuf-net message. FileId and Chunk place the
 * bytes held in Content, and IsLast marks the final piece. Field 1 defaults to
 * CID_FILE_LOAD_EVENT, and the other four fields are required. Log lists every data field but not
 * the type tag.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages {
    [ProtoContract]
    public class ProtoCIDFileDownloadContentEvent : IExtensible, ILoggableProtoObject, IHasPayloadType {
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_FILE_LOAD_EVENT)]
        public ProtoCHPayloadType PayloadType {
            // Falls back to CID_FILE_LOAD_EVENT while the backing field is null, so a new instance
            // reports its type without being set.
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_FILE_LOAD_EVENT;
            set => __pbn__PayloadType = value;
        }

        /// <summary>
        /// Field 1 is written only after an explicit set. ResetPayloadType clears it, so the
        /// default is still reported but no longer sent.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [ProtoMember(2, IsRequired = true, Name = @"fileId")]
        public long FileId { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"chunk")]
        public int Chunk { get; set; }

        [ProtoMember(4, IsRequired = true, Name = @"content")]
        public byte[] Content { get; set; }

        [ProtoMember(5, IsRequired = true, Name = @"isLast")]
        public bool IsLast { get; set; }

        public void Log(IProtoLogBuilder builder) {
            builder.Property(Chunk, nameof(Chunk))
                .Property(Content, nameof(Content))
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
