/*
 * Asks to delete one invite link, identified by InviteLinkId, under payload type
 * JM_DELETE_INVITE_LINK_REQ. Log records only that id.
 */
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMDeleteInviteLinkReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension? __pbn__extensionData;
        private ProtoCHPayloadType? __pbn__PayloadType;

        IExtension? IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.JM_DELETE_INVITE_LINK_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_DELETE_INVITE_LINK_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        /// <summary>
        /// Required, so field 2 is written even when the id is 0, and there is no way to tell 0
        /// from unset.
        /// </summary>
        [ProtoMember(2, Name = @"inviteLinkId", IsRequired = true)]
        public long InviteLinkId { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            builder.Property(InviteLinkId, "InviteLinkId");
        }

        /// <summary>
        /// Exposes the enum as the uint that IHasPayloadType declares. Because the cast is checked,
        /// a negative enum value throws rather than wraps.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
