/*
 * Defines the protobuf-net reply carrying a page of positions, an optional trader id and a
 * required more-remaining flag, plus a payload type that reports its own response constant when
 * unset. Log writes the flag, the position list and the trader id with its presence flag.
 */
namespace Core.Connection.Protobuf.Server.Common
{
    using System.Collections.Generic;
    using Core.Connection.Protobuf.Common;
    using ProtoBuf;
    using System.ComponentModel;

    [ProtoContract]
    public class ProtoPositionListRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension extensionData;

        private ProtoCSPayloadType? payloadType;

        /// <summary>
        /// Nullable so an explicit 0 can be told apart from no id; field 2 is written only when
        /// this has a value.
        /// </summary>
        private long? traderId;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionData, createIfMissing);
        }

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_POSITION_LIST_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => this.payloadType ?? ProtoCSPayloadType.PROTO_POSITION_LIST_RES;
            set => this.payloadType = value;
        }

        public bool ShouldSerializePayloadType() => this.payloadType.HasValue;

        public void ResetPayloadType() => this.payloadType = null;

        uint IHasPayloadType.PayloadType => (uint)this.PayloadType;

        /// <summary>
        /// Tag 3 follows TraderId's tag 2 despite the declaration order; protobuf-net lays out
        /// fields by tag.
        /// </summary>
        [ProtoMember(3, Name = "position")]
        public List<ProtoPosition> Position { get; } = new List<ProtoPosition>();

        /// <summary>
        /// Required, so false is written too.
        /// </summary>
        [ProtoMember(4, Name = "hasMore", IsRequired = true)]
        public bool HasMore { get; set; }

        [ProtoMember(2, Name = "traderId")]
        public long TraderId
        {
            get => this.traderId.GetValueOrDefault();
            set => this.traderId = value;
        }

        public bool ShouldSerializeTraderId() => this.traderId.HasValue;

        public void ResetTraderId() => this.traderId = null;

        /// <inheritdoc />
        public void Log(IProtoLogBuilder builder)
        {
            _ = builder.Property(this.HasMore, nameof(this.HasMore))
                .ListProperty(this.Position, nameof(this.Position))
                .Property(this.TraderId, this.ShouldSerializeTraderId(), nameof(this.TraderId));
        }
    }
}
