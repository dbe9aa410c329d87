/*
 * Describes the reply message with protobuf-net: field 1 is the payload type, which reads as this
 * reply's own type unless set, and field 2 is the repeated list of statistics. The class also
 * exposes the payload type as a number and logs the list.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// The reply: the trader's statistics on the symbol, one per day that has closed trades. Field 2 (tradeStatistics)
    /// is this build's choice, as the request's fields are.
    /// </summary>
    [ProtoContract]
    public class ProtoCalculateTradeStatisticsRes : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        /// <summary>
        /// Null means never set; the PayloadType getter then falls back to the reply's own type.
        /// </summary>
        private ProtoCSPayloadType? __pbn__PayloadType;

        #region IExtensible Implementation

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        #endregion

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_CALCULATE_TRADE_STATISTICS_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CALCULATE_TRADE_STATISTICS_RES;
            set => __pbn__PayloadType = value;
        }

        /// <summary>
        /// protobuf-net calls this to decide whether to write field 1, so the field goes on the
        /// wire only after the setter has run, even when it was set to the default value.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

        public void ResetPayloadType() => __pbn__PayloadType = default(ProtoCSPayloadType?);

        [ProtoMember(2, Name = "tradeStatistics")]
        public List<ProtoCalculateTradeStatistics> TradeStatistics { get; } = new List<ProtoCalculateTradeStatistics>();

        uint IHasPayloadType.PayloadType
        {
            // The checked cast throws OverflowException for a negative enum value instead of
            // wrapping it to a large uint.
            get => checked((uint)PayloadType);
        }

        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.ListProperty(TradeStatistics, ListPropertyOptions.NoEmpty);
        }
    }
}
