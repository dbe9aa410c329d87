/*
 * Carries a request, tagged with payload type JM_CREATE_INVITE_LINK_REQ, that names a strategy
 * provider id and how many invite links to create, read and written by protobuf-net. Optional
 * fields sit in nullable backing fields, so the ShouldSerialize and Reset pairs can tell an unset
 * field from one set to its default value. Log passes those set flags to the log builder.
 */
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMCreateInviteLinkReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension? __pbn__extensionData;
        private ProtoCHPayloadType? __pbn__PayloadType;
        /// <summary>
        /// Null means field 3 was never set. The getter then reports 1, but nothing is written.
        /// Setting 1 explicitly makes ShouldSerializeAmountOfInviteLinks true, so a 1 goes on the
        /// wire.
        /// </summary>
        private int? __pbn__AmountOfInviteLinks;

        IExtension? IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.JM_CREATE_INVITE_LINK_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_CREATE_INVITE_LINK_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        [ProtoMember(2, Name = @"strategyProviderId", IsRequired = true)]
        public long StrategyProviderId { get; set; }

        [ProtoMember(3, Name = "amountOfInviteLinks")]
        [DefaultValue(1)]
        public int AmountOfInviteLinks
        {
            get => __pbn__AmountOfInviteLinks ?? 1;
            set => __pbn__AmountOfInviteLinks = value;
        }
        public bool ShouldSerializeAmountOfInviteLinks() => __pbn__AmountOfInviteLinks != null;
        public void ResetAmountOfInviteLinks() => __pbn__AmountOfInviteLinks = null;

        public void Log(IProtoLogBuilder builder)
        {
            builder.Property(AmountOfInviteLinks, ShouldSerializeAmountOfInviteLinks(), "AmountOfInviteLinks")
                .Property(StrategyProviderId, "StrategyProviderId");
        }

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
