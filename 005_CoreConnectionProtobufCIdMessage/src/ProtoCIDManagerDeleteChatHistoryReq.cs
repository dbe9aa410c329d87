/*
 * Request that names a chat history to delete by user id, broker name and an optional region id,
 * under its own payload-type tag. The two required fields are plain auto-properties. RegionId and
 * PayloadType use nullable backing fields, so protobuf-net writes them only after they are
 * assigned, and otherwise each reads back a fixed default. Log records all three data fields and
 * passes the set flag for RegionId.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract()]
    public class ProtoCIDManagerDeleteChatHistoryReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private ProtoCHPayloadType? __pbn__PayloadType;
        /// <summary>
        /// Stays null when field 4 is absent from the decoded bytes, so RegionId reads 0 and
        /// ShouldSerializeRegionId is false.
        /// </summary>
        private long? __pbn__RegionId;
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_MANAGER_DELETE_CHAT_HISTORY_REQ)]
        public ProtoCHPayloadType PayloadType {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_DELETE_CHAT_HISTORY_REQ;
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

        /// <summary>
        /// Assigning 0 explicitly makes this true, so field 4 is written with value 0.
        /// ResetRegionId returns the property to the unwritten state.
        /// </summary>
        public bool ShouldSerializeRegionId() => __pbn__RegionId != null;
        public void ResetRegionId() => __pbn__RegionId = new long?();

        public void Log(IProtoLogBuilder builder)
        {
            // RegionId is logged with its set flag because the getter returns 0 both when the
            // field is unset and when it was set to 0.
            builder
                .Property(BrokerName, "BrokerName")
                .Property(RegionId, ShouldSerializeRegionId(), "RegionId")
                .Property(UserId, "UserId");
        }

        uint IHasPayloadType.PayloadType => (uint) PayloadType;
    }
}
