/*
 * Defines a protobuf-net request for pending orders in a time window, with an optional trader id
 * and two required timestamps, and marks it as IProtoPerTraderListRequest. The payload type and
 * trader id each keep a nullable backing field so protobuf-net writes them only when set, while
 * their getters fall back to the request constant and to 0. Log records the two bounds and then
 * the trader id with its presence flag.
 */
namespace Core.Connection.Protobuf.Server.Common
{
    using Core.Connection.Protobuf.Common;
    using Core.Connection.Protobuf.Server.Interfaces;
    using ProtoBuf;
    using System.ComponentModel;

    [ProtoContract]
    public class ProtoPendingOrderListReq : IExtensible, IHasPayloadType, IProtoPerTraderListRequest, ILoggableProtoObject
    {
        private IExtension extensionData;

        private ProtoCSPayloadType? payloadType;

        private long? traderId;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionData, createIfMissing);
        }

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_PENDING_ORDER_LIST_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => this.payloadType ?? ProtoCSPayloadType.PROTO_PENDING_ORDER_LIST_REQ;
            set => this.payloadType = value;
        }

        public bool ShouldSerializePayloadType() => this.payloadType.HasValue;

        public void ResetPayloadType() => this.payloadType = null;

        uint IHasPayloadType.PayloadType => (uint)this.PayloadType;

        [ProtoMember(2, Name = "traderId")]
        public long TraderId
        {
            // Returns 0 when unset, so callers needing to know whether an id was sent must check
            // ShouldSerializeTraderId.
            get => this.traderId.GetValueOrDefault();
            set => this.traderId = value;
        }

        public bool ShouldSerializeTraderId() => this.traderId.HasValue;

        public void ResetTraderId() => this.traderId = null;

        /// <summary>
        /// Required fields 3 and 4 are always written, including a value of 0.
        /// </summary>
        [ProtoMember(3, Name = "fromTimestamp", IsRequired = true)]
        public long FromTimestamp { get; set; }

        [ProtoMember(4, Name = "toTimestamp", IsRequired = true)]
        public long ToTimestamp { get; set; }

        /// <inheritdoc />
        public void Log(IProtoLogBuilder protoLogger)
        {
            _ = protoLogger.TimestampProperty(this.FromTimestamp, nameof(this.FromTimestamp))
                .TimestampProperty(this.ToTimestamp, nameof(this.ToTimestamp))
                .Property(this.TraderId, this.ShouldSerializeTraderId(), nameof(this.TraderId));
        }
    }
}
