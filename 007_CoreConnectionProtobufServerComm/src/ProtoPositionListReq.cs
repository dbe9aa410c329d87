/*
 * Defines a protobuf-net request for positions within a time window, with an optional trader id,
 * two required timestamps and a payload type that defaults to its own request constant; it is also
 * marked IProtoPerTraderListRequest. Nullable backing fields with ShouldSerialize and Reset
 * methods make the payload type and trader id optional on the wire. Log writes the trader id with
 * its presence flag, then both bounds as timestamps.
 */
namespace Core.Connection.Protobuf.Server.Common
{
    using Core.Connection.Protobuf.Common;
    using Core.Connection.Protobuf.Server.Interfaces;
    using ProtoBuf;
    using System.ComponentModel;

    [ProtoContract]
    public class ProtoPositionListReq : IExtensible, IHasPayloadType, IProtoPerTraderListRequest, ILoggableProtoObject
    {
        private IExtension extensionData;

        private ProtoCSPayloadType? payloadType;

        /// <summary>
        /// Null until assigned or read; the getter turns that into 0.
        /// </summary>
        private long? traderId;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionData, createIfMissing);
        }

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_POSITION_LIST_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => this.payloadType ?? ProtoCSPayloadType.PROTO_POSITION_LIST_REQ;
            set => this.payloadType = value;
        }

        public bool ShouldSerializePayloadType() => this.payloadType.HasValue;

        public void ResetPayloadType() => this.payloadType = null;

        uint IHasPayloadType.PayloadType => (uint)this.PayloadType;

        [ProtoMember(2, Name = "traderId")]
        public long TraderId
        {
            get => this.traderId.GetValueOrDefault();
            set => this.traderId = value;
        }

        public bool ShouldSerializeTraderId() => this.traderId.HasValue;

        /// <summary>
        /// Clears the id so it is no longer written and reads back as 0.
        /// </summary>
        public void ResetTraderId() => this.traderId = null;

        [ProtoMember(3, Name = "fromTimestamp", IsRequired = true)]
        public long FromTimestamp { get; set; }

        /// <summary>
        /// Kept required so a 0 bound still reaches the wire.
        /// </summary>
        [ProtoMember(4, Name = "toTimestamp", IsRequired = true)]
        public long ToTimestamp { get; set; }

        /// <inheritdoc />
        public void Log(IProtoLogBuilder protoLogger)
        {
            _ = protoLogger.Property(this.TraderId, this.ShouldSerializeTraderId(), nameof(this.TraderId))
                .TimestampProperty(this.FromTimestamp, nameof(this.FromTimestamp))
                .TimestampProperty(this.ToTimestamp, nameof(this.ToTimestamp));
        }
    }
}
