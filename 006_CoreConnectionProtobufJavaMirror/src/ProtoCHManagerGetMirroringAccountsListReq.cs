/*
 * Request message with no fields beyond its payload type. The getter falls back to the accounts
 * list request constant, and unknown fields are preserved through the extension store.
 */
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoCHManagerGetMirroringAccountsListReq : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCHPayloadType.CH_MANAGER_GET_MIRRORING_ACCOUNTS_LIST_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            // The fallback lets a new instance report the right tag, but the tag is written only
            // once it has been explicitly set.
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_MANAGER_GET_MIRRORING_ACCOUNTS_LIST_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
