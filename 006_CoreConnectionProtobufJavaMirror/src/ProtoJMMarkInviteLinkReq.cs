/*
 * Sets the marked-by-user flag on one invite link, tagged JM_MARK_INVITE_LINK_REQ. Both the link
 * id and the flag are required, so both are always written and both are logged.
 */
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMMarkInviteLinkReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension? __pbn__extensionData;
        private ProtoCHPayloadType? __pbn__PayloadType;

        IExtension? IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.JM_MARK_INVITE_LINK_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_MARK_INVITE_LINK_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        [ProtoMember(2, Name = @"inviteLinkId", IsRequired = true)]
        public long InviteLinkId { get; set; }

        /// <summary>
        /// Required bool: false is written explicitly rather than left out, so the receiver gets an
        /// explicit value whether the flag is true or false.
        /// </summary>
        [ProtoMember(3, Name = "markedByUser", IsRequired = true)]
        public bool MarkedByUser { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            builder.Property(InviteLinkId, "InviteLinkId")
                .Property(MarkedByUser, "MarkedByUser");
        }

        /// <summary>
        /// The checked cast makes a negative underlying PayloadType throw OverflowException rather
        /// than wrap.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
