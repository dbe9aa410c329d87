/*
 * Acknowledges an invite link deletion with nothing beyond payload type JM_DELETE_INVITE_LINK_RES.
 * Unlike the other messages here, it does not implement ILoggableProtoObject and has no Log
 * method.
 */
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMDeleteInviteLinkRes : IExtensible, IHasPayloadType
    {
        private IExtension? __pbn__extensionData;
        private ProtoCHPayloadType? __pbn__PayloadType;

        IExtension? IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.JM_DELETE_INVITE_LINK_RES )]
        public ProtoCHPayloadType PayloadType
        {
            // With no other members, a message whose PayloadType was never assigned writes no
            // declared fields at all, since ShouldSerializePayloadType is false.
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_DELETE_INVITE_LINK_RES ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
