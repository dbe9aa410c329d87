/*
 * Holds the reply to an invite-link creation request: payload type JM_CREATE_INVITE_LINK_RES plus
 * a repeated field of ProtoJMInviteLink entries, read and written by protobuf-net. Unknown fields
 * met while reading are kept through the extension object, and Log hands the whole list to the log
 * builder.
 */
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;
using System.Collections.Generic;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMCreateInviteLinkRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension? __pbn__extensionData;
        private ProtoCHPayloadType? __pbn__PayloadType;

        IExtension? IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.JM_CREATE_INVITE_LINK_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_CREATE_INVITE_LINK_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        [ProtoMember(2, Name = @"inviteLink")]
        public List<ProtoJMInviteLink> InviteLink { get; } = new List<ProtoJMInviteLink>();

        public void Log(IProtoLogBuilder builder)
        {
            builder.ListProperty<ProtoJMInviteLink>(InviteLink, "InviteLink", ListPropertyOptions.None);
        }

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
