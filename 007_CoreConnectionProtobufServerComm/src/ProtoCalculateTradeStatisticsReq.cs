using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Asks for a trader's statistics on one symbol, a ProtoCalculateTradeStatistics per day from FromTimestamp to
    /// ToTimestamp (Unix milliseconds). The protocol gives no fields for it: these (2 traderId, 3 symbolId,
    /// 4 fromTimestamp, 5 toTimestamp) are this build's choice, read by the client and the stand-in alike.
    /// </summary>
    [ProtoContract]
    public class ProtoCalculateTradeStatisticsReq : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;

        #region IExtensible Implementation

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        #endregion

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_CALCULATE_TRADE_STATISTICS_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CALCULATE_TRADE_STATISTICS_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

        public void ResetPayloadType() => __pbn__PayloadType = default(ProtoCSPayloadType?);

        [ProtoMember(2, Name = "traderId", IsRequired = true)]
        public long TraderId { get; set; }

        [ProtoMember(3, Name = "symbolId", IsRequired = true)]
        public long SymbolId { get; set; }

        [ProtoMember(4, Name = "fromTimestamp", IsRequired = true)]
        public long FromTimestamp { get; set; }

        [ProtoMember(5, Name = "toTimestamp", IsRequired = true)]
        public long ToTimestamp { get; set; }

        uint IHasPayloadType.PayloadType
        {
            get => checked((uint)PayloadType);
        }

        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger
                .Property(TraderId)
                .Property(SymbolId)
                .Property(FromTimestamp)
                .Property(ToTimestamp);
        }
    }
}
