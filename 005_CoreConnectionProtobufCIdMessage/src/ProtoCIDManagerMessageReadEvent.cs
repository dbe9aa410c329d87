/*
 * Event message reporting read state for one user: user id, broker name, region id, unread count
 * and the id of the last read message. All five data fields are required auto-properties, so none
 * has a ShouldSerialize method or an unset state. Only the payload-type tag is optional. The
 * message is loggable, and its explicit IHasPayloadType member exposes the tag as a uint.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract()]
    public class ProtoCIDManagerMessageReadEvent : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        /// <summary>
        /// As in the other messages, null here makes the getter return
        /// CID_MANAGER_MESSAGE_READ_EVENT and keeps field 1 off the wire.
        /// </summary>
        private ProtoCHPayloadType? __pbn__PayloadType;
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_MANAGER_MESSAGE_READ_EVENT)]
        public ProtoCHPayloadType PayloadType {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_MESSAGE_READ_EVENT;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = new ProtoCHPayloadType?();

        [ProtoMember(2, Name = "userId", IsRequired = true)]
        public long UserId { get; set; }

        [ProtoMember(3, Name = "brokerName", IsRequired = true)]
        public string BrokerName { get; set; }

        /// <summary>
        /// Unlike in the delete requests, RegionId is required here and has no nullable backing, so
        /// 0 is just a region value rather than "absent".
        /// </summary>
        [ProtoMember(4, Name = "regionId", IsRequired = true)]
        public long RegionId { get; set; }

        [ProtoMember(5, Name = "unreadCount", IsRequired = true)]
        public long UnreadCount { get; set; }

        [ProtoMember(6, Name = "lastReadMessageId", IsRequired = true)]
        public long LastReadMessageId { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            // Every property goes through the plain Property overload because none has a set flag.
            // The order is alphabetical by name, not by field number.
            builder
                .Property(BrokerName, "BrokerName")
                .Property(LastReadMessageId, "LastReadMessageId")
                .Property(RegionId, "RegionId")
                .Property(UnreadCount, "UnreadCount")
                .Property(UserId, "UserId");
        }

        uint IHasPayloadType.PayloadType => (uint) PayloadType;
    }
}
