/*
 * Defines the request message whose payload type defaults to JM_GET_TRADER_ROI_HISTORY_REQ. It has
 * the same members and tags as the monthly ROI request: plant id, login, a required start time and
 * an optional end time. Required members are auto-properties that are always written. The payload
 * type and end time use nullable backing fields, so ShouldSerialize tells protobuf-net whether
 * each was assigned, and Reset clears them. Log reports all four data fields.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMGetTraderRoiHistoryReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        /// <summary>
        /// Null means field 1 was never assigned or received.
        /// </summary>
        private ProtoCHPayloadType? __pbn__PayloadType;
        private long? __pbn__ToTimestamp;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        [ProtoMember(1, Name = @"payloadType", IsRequired = false)]
        [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_GET_TRADER_ROI_HISTORY_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            // When unset, the getter reports this message's own payload type.
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_GET_TRADER_ROI_HISTORY_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType()
        {
            return __pbn__PayloadType != null;
        }

        public void ResetPayloadType()
        {
            __pbn__PayloadType = null;
        }

        /// <summary>
        /// No fallback: reads as null until assigned.
        /// </summary>
        [ProtoMember(2, Name = @"plantId", IsRequired = true)]
        public string PlantId { get; set; }

        [ProtoMember(3, Name = @"traderLogin", IsRequired = true)]
        public long TraderLogin { get; set; }

        /// <summary>
        /// Required tags 2 to 4 are written even when zero.
        /// </summary>
        [ProtoMember(4, Name = @"fromTimestamp", IsRequired = true)]
        public long FromTimestamp { get; set; }

        [ProtoMember(5, Name = @"toTimestamp", IsRequired = false)]
        [global::System.ComponentModel.DefaultValue(7258118400000L)]
        public long ToTimestamp
        {
            // When unset, the getter returns 7258118400000, which is never sent because
            // ShouldSerializeToTimestamp stays false.
            get => __pbn__ToTimestamp ?? 7258118400000L;
            set => __pbn__ToTimestamp = value;
        }

        /// <summary>
        /// Any assignment, even one equal to the fallback, makes this true.
        /// </summary>
        public bool ShouldSerializeToTimestamp()
        {
            return __pbn__ToTimestamp != null;
        }

        public void ResetToTimestamp()
        {
            __pbn__ToTimestamp = null;
        }

        public void Log(IProtoLogBuilder builder)
        {
            // The end time is logged with its set flag. PayloadType is not logged.
            builder.TimestampProperty(FromTimestamp, "FromTimestamp")
                .Property(PlantId, "PlantId")
                .TimestampProperty(ToTimestamp, ShouldSerializeToTimestamp(), "ToTimestamp")
                .Property(TraderLogin, "TraderLogin");
        }

        /// <summary>
        /// A checked cast, so an out-of-range enum value throws OverflowException.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint) PayloadType);
    }
}
