/*
 * Defines a protobuf-net message with an optional trader id, a required symbol id and two repeated
 * long fields. Nullable backing fields record whether the optional values were assigned, and the
 * ShouldSerialize/Reset pairs expose that to the serializer. Log passes the same values and
 * presence flags to a log builder.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoCalculateExpectedMarginReq : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        /// <summary>
        /// Holds wire fields that this contract does not declare, so they survive a read-and-write
        /// round trip. It is created lazily through GetExtensionObject when createIfMissing is
        /// true.
        /// </summary>
        private IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;
        private long? __pbn__TraderId;

        #region IExtensible Implementation

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        #endregion

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_CALCULATE_EXPECTED_MARGIN_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            // When no type has been assigned, the getter falls back to the REQ payload type, so a
            // new instance already identifies itself correctly.
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CALCULATE_EXPECTED_MARGIN_REQ;
            set => __pbn__PayloadType = value;
        }

        /// <summary>
        /// protobuf-net calls this to decide whether to write field 1. It becomes true only after
        /// an explicit assignment.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

        public void ResetPayloadType() => __pbn__PayloadType = default(ProtoCSPayloadType?);

        [ProtoMember(2, Name = "traderId")]
        public long TraderId
        {
            // An unset id and an explicit 0 both read as 0 here. Only ShouldSerializeTraderId
            // tells them apart.
            get => __pbn__TraderId ?? default(long);
            set => __pbn__TraderId = value;
        }

        public bool ShouldSerializeTraderId() => __pbn__TraderId != null;

        public void ResetTraderId() => __pbn__TraderId = default(long?);

        /// <summary>
        /// IsRequired makes the symbol id be written even when it is 0.
        /// </summary>
        [ProtoMember(3, Name = "symbolId", IsRequired = true)]
        public long SymbolId { get; set; }

        [ProtoMember(4, Name = "volume")]
        public long[] Volume { get; set; }

        [ProtoMember(5, Name = "stake")]
        public long[] Stake { get; set; }

        uint IHasPayloadType.PayloadType
        {
            // The checked cast throws OverflowException for a negative enum value instead of
            // wrapping it to a large uint.
            get => checked((uint)PayloadType);
        }

        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger
                .Property(TraderId, ShouldSerializeTraderId())
                .Property(SymbolId)
                .ListProperty(Volume, ListPropertyOptions.NoEmpty)
                .ListProperty(Stake, ListPropertyOptions.NoEmpty);
        }
    }
}
