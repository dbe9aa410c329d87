/*
 * Protobuf message describing an invite link of a strategy provider: its id and code, its status
 * and an optional user mark. The mark is stored as a nullable bool, so "not sent" stays separate
 * from false, and Log passes that presence flag to the builder.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMInviteLink : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        /// <summary>
        /// Null means field 5 was not received or was cleared with ResetMarkedByUser.
        /// </summary>
        private bool? __pbn__MarkedByUser;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        [ProtoMember(1, IsRequired = true, Name = @"strategyProviderId")]
        public long StrategyProviderId{ get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"inviteLinkCode")]
        public string InviteLinkCode{ get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"inviteLinkId")]
        public long InviteLinkId{ get; set; }

        /// <summary>
        /// Status uses ProtoJMInviteLinkStatus and is written under field number 4 as that enum's
        /// integer value.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"inviteLinkStatus")]
        public ProtoJMInviteLinkStatus InviteLinkStatus{ get; set; }

        [ProtoMember(5, IsRequired = false, Name = @"markedByUser")]
        public bool MarkedByUser
        {
            // Reads false when unset, so false alone does not show whether the user mark was sent.
            get => __pbn__MarkedByUser ?? default(bool);
            set => __pbn__MarkedByUser = value;
        }
        public bool ShouldSerializeMarkedByUser() => __pbn__MarkedByUser != null;
        public void ResetMarkedByUser() => __pbn__MarkedByUser = null;
        public void Log(IProtoLogBuilder builder)
        {
            // MarkedByUser is the only entry passed with a presence flag, because it is the only
            // optional field here.
            builder.Property(InviteLinkCode, "InviteLinkCode")
                .Property(InviteLinkId, "InviteLinkId")
                .Property(InviteLinkStatus, "InviteLinkStatus")
                .Property(MarkedByUser, ShouldSerializeMarkedByUser(), "MarkedByUser")
                .Property(StrategyProviderId, "StrategyProviderId");
        }
    }
}
