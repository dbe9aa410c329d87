/*
 * Asks for a file by FileId, together with a BrokerName, as a protobuf-net message whose field 1
 * defaults to CID_FILE_LOAD_REQ. Both data fields are marked required, and Log records both of
 * them.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages {
    [ProtoContract]
    public class ProtoCIDFileDownloadReq : IExtensible, ILoggableProtoObject, IHasPayloadType {
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_FILE_LOAD_REQ)]
        public ProtoCHPayloadType PayloadType {
            // Returns CID_FILE_LOAD_REQ until a value is assigned. After that,
            // ShouldSerializePayloadType tells protobuf-net to write field 1.
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_FILE_LOAD_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [ProtoMember(2, IsRequired = true, Name = @"fileId")]
        public long FileId { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"brokerName")]
        public string BrokerName { get; set; }


        public void Log(IProtoLogBuilder builder) {
            builder.Property(BrokerName, nameof(BrokerName))
                .Property(FileId, nameof(FileId));
        }

        /// <summary>
        /// Exposes the enum as a raw uint for code that sees the message only as IHasPayloadType.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint) PayloadType;
        private ProtoCHPayloadType? __pbn__PayloadType;
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }
}
