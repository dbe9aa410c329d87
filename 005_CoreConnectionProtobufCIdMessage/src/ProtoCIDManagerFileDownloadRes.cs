/*
 * Reply message with no data fields. It carries only its payload-type tag, which reads as
 * CID_MANAGER_FILE_DOWNLOAD_RES when unset and is written only after being set.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages {
    [ProtoContract]
    public class ProtoCIDManagerFileDownloadRes : IExtensible, IHasPayloadType {
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_MANAGER_FILE_DOWNLOAD_RES)]
        public ProtoCHPayloadType PayloadType {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_FILE_DOWNLOAD_RES;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        /// <summary>
        /// Exposes the tag as a uint; the cast from the enum is the only conversion.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint) PayloadType;
        private ProtoCHPayloadType? __pbn__PayloadType;
        private IExtension __pbn__extensionData;
        /// <summary>
        /// Allocates the extension store lazily, and only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }
}
