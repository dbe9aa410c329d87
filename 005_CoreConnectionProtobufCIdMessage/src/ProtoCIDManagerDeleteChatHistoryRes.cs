/*
 * Response with no fields besides its payload-type tag, which the explicit IHasPayloadType member
 * exposes as a uint. It does not implement ILoggableProtoObject, so unlike the matching request it
 * has no Log method.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract()]
    public class ProtoCIDManagerDeleteChatHistoryRes : IExtensible, IHasPayloadType
    {
        private ProtoCHPayloadType? __pbn__PayloadType;
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_MANAGER_DELETE_CHAT_HISTORY_RES)]
        public ProtoCHPayloadType PayloadType {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_DELETE_CHAT_HISTORY_RES;
            set => __pbn__PayloadType = value;
        }

        /// <summary>
        /// Returns false on a fresh instance, so a default-constructed response writes no
        /// payload-type field while its getter still reports CID_MANAGER_DELETE_CHAT_HISTORY_RES.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = new ProtoCHPayloadType?();

        uint IHasPayloadType.PayloadType => (uint) PayloadType;
    }
}
