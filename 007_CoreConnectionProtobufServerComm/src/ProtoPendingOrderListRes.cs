/*
 * Defines the protobuf-net reply carrying a page of orders, an optional trader id and a required
 * more-remaining flag, plus a payload type that reports its own response constant when unset. Log
 * writes the flag, the order list and then the trader id with its presence flag.
 */
namespace Core.Connection.Protobuf.Server.Common
{
    using System.Collections.Generic;
    using Core.Connection.Protobuf.Common;
    using ProtoBuf;
    using System.ComponentModel;

    [ProtoContract]
    public class ProtoPendingOrderListRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension extensionData;

        private ProtoCSPayloadType? payloadType;

        private long? traderId;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionData, createIfMissing);
        }

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_PENDING_ORDER_LIST_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => this.payloadType ?? ProtoCSPayloadType.PROTO_PENDING_ORDER_LIST_RES;
            set => this.payloadType = value;
        }

        public bool ShouldSerializePayloadType() => this.payloadType.HasValue;

        public void ResetPayloadType() => this.payloadType = null;

        uint IHasPayloadType.PayloadType => (uint)this.PayloadType;

        /// <summary>
        /// Tag 3 even though declared before TraderId: protobuf-net encodes by tag number, so the
        /// declaration order here does not change the wire layout.
        /// </summary>
        [ProtoMember(3, Name = "order")]
        public List<ProtoOrder> Order { get; } = new List<ProtoOrder>();

        [ProtoMember(4, Name = "hasMore", IsRequired = true)]
        public bool HasMore { get; set; }

        [ProtoMember(2, Name = "traderId")]
        public long TraderId
        {
            get => this.traderId.GetValueOrDefault();
            set => this.traderId = value;
        }

        /// <summary>
        /// Example: with TraderId never assigned this returns false and field 2 is skipped;
        /// assigning 0 makes it true and writes 0.
        /// </summary>
        public bool ShouldSerializeTraderId() => this.traderId.HasValue;

        public void ResetTraderId() => this.traderId = null;

        /// <inheritdoc />
        public void Log(IProtoLogBuilder builder)
        {
            _ = builder.Property(this.HasMore, nameof(this.HasMore))
                .ListProperty(this.Order, nameof(this.Order))
                .Property(this.TraderId, this.ShouldSerializeTraderId(), nameof(this.TraderId));
        }
    }
}
