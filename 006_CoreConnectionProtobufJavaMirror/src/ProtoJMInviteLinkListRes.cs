/*
 * Carries the invite links listed for a provider under payload type JM_INVITE_LINK_LIST_RES, as a
 * repeated ProtoJMInviteLink field. It has the same shape as the invite-link creation response and
 * differs only in payload type.
 */
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;
using System.Collections.Generic;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMInviteLinkListRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension? __pbn__extensionData;
        private ProtoCHPayloadType? __pbn__PayloadType;

        IExtension? IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.JM_INVITE_LINK_LIST_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_INVITE_LINK_LIST_RES;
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
