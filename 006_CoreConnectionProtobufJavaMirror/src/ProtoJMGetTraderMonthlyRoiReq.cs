/*
 * Defines the request message whose payload type defaults to JM_GET_TRADER_MONTHLY_ROI_REQ. It
 * identifies a trader by plant id and login and bounds a time window. The plant id, login and
 * start time are required auto-properties that protobuf-net always writes. The payload type and
 * end time use nullable backing fields: ShouldSerialize tells protobuf-net whether to write them,
 * and Reset clears them. Log reports every data field, flagging whether the end time was supplied.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMGetTraderMonthlyRoiReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        /// <summary>
        /// Null means the end time is unset.
        /// </summary>
        private ProtoCHPayloadType? __pbn__PayloadType;
        private long? __pbn__ToTimestamp;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        [ProtoMember(1, Name = @"payloadType", IsRequired = false)]
        [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_GET_TRADER_MONTHLY_ROI_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            // When unset, the getter returns this message's own payload type.
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_GET_TRADER_MONTHLY_ROI_REQ;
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
        /// Has no fallback, so it reads as null until assigned.
        /// </summary>
        [ProtoMember(2, Name = @"plantId", IsRequired = true)]
        public string PlantId { get; set; }

        [ProtoMember(3, Name = @"traderLogin", IsRequired = true)]
        public long TraderLogin { get; set; }

        /// <summary>
        /// The window runs from this required start to ToTimestamp.
        /// </summary>
        [ProtoMember(4, Name = @"fromTimestamp", IsRequired = true)]
        public long FromTimestamp { get; set; }

        [ProtoMember(5, Name = @"toTimestamp", IsRequired = false)]
        [global::System.ComponentModel.DefaultValue(7258118400000L)]
        public long ToTimestamp
        {
            // When unset, the getter returns 7258118400000. This fallback is not written, because
            // ShouldSerializeToTimestamp returns false.
            get => __pbn__ToTimestamp ?? 7258118400000L;
            set => __pbn__ToTimestamp = value;
        }

        /// <summary>
        /// True after any assignment, so an explicitly supplied end time is always sent.
        /// </summary>
        public bool ShouldSerializeToTimestamp()
        {
            return __pbn__ToTimestamp != null;
        }

        /// <summary>
        /// Makes the end time unset again, so tag 5 is omitted.
        /// </summary>
        public void ResetToTimestamp()
        {
            __pbn__ToTimestamp = null;
        }

        public void Log(IProtoLogBuilder builder)
        {
            // PayloadType is not logged. The end time carries its set flag.
            builder.TimestampProperty(FromTimestamp, "FromTimestamp")
                .Property(PlantId, "PlantId")
                .TimestampProperty(ToTimestamp, ShouldSerializeToTimestamp(), "ToTimestamp")
                .Property(TraderLogin, "TraderLogin");
        }

        /// <summary>
        /// The checked conversion throws OverflowException for an enum value outside the uint
        /// range.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint) PayloadType);
    }
}
