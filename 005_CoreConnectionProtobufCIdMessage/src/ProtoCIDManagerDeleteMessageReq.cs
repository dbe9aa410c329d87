/*
 * Request identifying one message to delete by user id, broker name, message id and an optional
 * region id, under its own payload-type tag. UserId, BrokerName and MessageId are required
 * auto-properties. PayloadType and RegionId keep nullable backing fields with
 * ShouldSerialize/Reset pairs, so protobuf-net writes them only after they are assigned. Log
 * writes the four data fields in alphabetical order by name.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract()]
    public class ProtoCIDManagerDeleteMessageReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private ProtoCHPayloadType? __pbn__PayloadType;
        /// <summary>
        /// Null means region 4 was never assigned or decoded. RegionId then reads 0 and field 4 is
        /// left out when serializing.
        /// </summary>
        private long? __pbn__RegionId;
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_MANAGER_DELETE_MESSAGE_REQ)]
        public ProtoCHPayloadType PayloadType {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_DELETE_MESSAGE_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = new ProtoCHPayloadType?();

        [ProtoMember(2, Name = "userId", IsRequired = true)]
        public long UserId { get; set; }

        [ProtoMember(3, Name = "brokerName", IsRequired = true)]
        public string BrokerName { get; set; }

        [ProtoMember(4, Name = "regionId")]
        public long RegionId {
            get => __pbn__RegionId ?? 0L;
            set => __pbn__RegionId = value;
        }

        public bool ShouldSerializeRegionId() => __pbn__RegionId != null;
        public void ResetRegionId() => __pbn__RegionId = new long?();

        /// <summary>
        /// This field is required like UserId and has no set flag, so an unassigned MessageId
        /// simply reads 0.
        /// </summary>
        [ProtoMember(5, Name = "messageId", IsRequired = true)]
        public long MessageId { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            // Only RegionId needs the extra ShouldSerialize argument, because the other properties
            // have no separate unset state to report.
            builder
                .Property(BrokerName, "BrokerName")
                .Property(MessageId, "MessageId")
                .Property(RegionId, ShouldSerializeRegionId(), "RegionId")
                .Property(UserId, "UserId");
        }

        uint IHasPayloadType.PayloadType => (uint) PayloadType;
    }
}
