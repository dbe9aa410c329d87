/*
 * Request message with no fields beyond its payload type. Its default is
 * JM_MANAGER_GET_FOLLOWER_LIST_REQ, taken from the same ProtoCHPayloadType enum the other messages
 * use.
 */
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMManagerGetFollowerListReq : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCHPayloadType.JM_MANAGER_GET_FOLLOWER_LIST_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            // An unset tag still reads as this constant, but ShouldSerializePayloadType stays
            // false, so field 1 is omitted on write.
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_MANAGER_GET_FOLLOWER_LIST_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
