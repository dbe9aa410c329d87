/*
 * Defines the protobuf-net event describing a new manual deal: who placed it, the position, order
 * and symbol it concerns, prices, volume, the reason and a timestamp. Fields marked IsRequired are
 * plain auto-properties that protobuf-net always writes. The optional ones keep nullable backing
 * fields with ShouldSerialize and Reset methods, so an unset value is left off the wire but still
 * reads as 0, false or an empty string. Log feeds every field except PayloadType to the log
 * builder, adding presence flags only for StopOut, Comment and CloseWithPID.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract()]
    public class ProtoNewManualDealEvent : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_NEW_MANUAL_DEAL_EVENT)]
        public ProtoCSPayloadType PayloadType
        {
            // Unset reads as PROTO_NEW_MANUAL_DEAL_EVENT and is not written until assigned.
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_NEW_MANUAL_DEAL_EVENT;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Required, so tag 2 is always written; a new instance sends 0 here unless it is set.
        /// </summary>
        [ProtoMember(2, Name = @"traderId", IsRequired = true)]
        public long TraderId { get; set; }

        [ProtoMember(3, Name = @"traderLogin", IsRequired = true)]
        public long TraderLogin { get; set; }

        [ProtoMember(4, Name = @"traderName"), DefaultValue("")]
        public string TraderName
        {
            // Assigning null also counts as unset: the getter turns it into an empty string and
            // ShouldSerializeTraderName reports false.
            get => __pbn__TraderName ?? "";
            set => __pbn__TraderName = value;
        }
        public bool ShouldSerializeTraderName() => __pbn__TraderName != null;
        public void ResetTraderName() => __pbn__TraderName = null;
        private string __pbn__TraderName;

        [ProtoMember(6, Name = @"positionId", IsRequired = true)]
        public long PositionId { get; set; }

        [ProtoMember(7, Name = @"symbolId", IsRequired = true)]
        public long SymbolId { get; set; }

        [ProtoMember(8, Name = @"orderId", IsRequired = true)]
        public long OrderId { get; set; }

        /// <summary>
        /// The initializer gives a new instance MARKET, and because the member is required that
        /// value is written even if it is never assigned. TradeSide with BUY and BookType with
        /// BOOK_A behave the same way.
        /// </summary>
        [ProtoMember(9, Name = @"orderType", IsRequired = true)]
        public ProtoOrderType OrderType { get; set; } = ProtoOrderType.MARKET;

        [ProtoMember(10, Name = @"tradeSide", IsRequired = true)]
        public ProtoTradeSide TradeSide { get; set; } = ProtoTradeSide.BUY;

        [ProtoMember(11, Name = @"bookType", IsRequired = true)]
        public ProtoBookType BookType { get; set; } = ProtoBookType.BOOK_A;

        /// <summary>
        /// This and the next two required bools are written even when false.
        /// </summary>
        [ProtoMember(12, Name = @"closingOrder", IsRequired = true)]
        public bool ClosingOrder { get; set; }

        [ProtoMember(13, Name = @"guaranteedStopLoss", IsRequired = true)]
        public bool GuaranteedStopLoss { get; set; }

        [ProtoMember(14, Name = @"checkTolerance", IsRequired = true)]
        public bool CheckTolerance { get; set; }

        [ProtoMember(15, Name = @"limitPrice")]
        public long LimitPrice
        {
            // Optional: reads 0 when unset, and ShouldSerializeLimitPrice is the only way to tell
            // that from an explicit 0. DesiredVWAP, Stake and TriggerPrice follow the same
            // pattern.
            get => __pbn__LimitPrice ?? default;
            set => __pbn__LimitPrice = value;
        }
        public bool ShouldSerializeLimitPrice() => __pbn__LimitPrice != null;
        public void ResetLimitPrice() => __pbn__LimitPrice = null;
        private long? __pbn__LimitPrice;

        [ProtoMember(16, Name = @"desiredVWAP")]
        public long DesiredVWAP
        {
            get => __pbn__DesiredVWAP ?? default;
            set => __pbn__DesiredVWAP = value;
        }
        public bool ShouldSerializeDesiredVWAP() => __pbn__DesiredVWAP != null;
        public void ResetDesiredVWAP() => __pbn__DesiredVWAP = null;
        private long? __pbn__DesiredVWAP;

        [ProtoMember(17, Name = @"dealId", IsRequired = true)]
        public long DealId { get; set; }

        [ProtoMember(18, Name = @"volume", IsRequired = true)]
        public long Volume { get; set; }

        [ProtoMember(19, Name = @"stake")]
        public long Stake
        {
            get => __pbn__Stake ?? default;
            set => __pbn__Stake = value;
        }
        public bool ShouldSerializeStake() => __pbn__Stake != null;
        public void ResetStake() => __pbn__Stake = null;
        private long? __pbn__Stake;

        [ProtoMember(20, Name = @"triggerPrice")]
        public long TriggerPrice
        {
            get => __pbn__TriggerPrice ?? default;
            set => __pbn__TriggerPrice = value;
        }
        public bool ShouldSerializeTriggerPrice() => __pbn__TriggerPrice != null;
        public void ResetTriggerPrice() => __pbn__TriggerPrice = null;
        private long? __pbn__TriggerPrice;

        [ProtoMember(21, Name = @"groupId", IsRequired = true)]
        public long GroupId { get; set; }

        [ProtoMember(22, Name = @"comment"), DefaultValue("")]
        public string Comment
        {
            // Same rule as TraderName: null or unset reads as an empty string and is not written.
            get => __pbn__Comment ?? "";
            set => __pbn__Comment = value;
        }
        public bool ShouldSerializeComment() => __pbn__Comment != null;
        public void ResetComment() => __pbn__Comment = null;
        private string __pbn__Comment;

        [ProtoMember(23, Name = @"reason", IsRequired = true)]
        public ProtoManualDealReason Reason { get; set; } = ProtoManualDealReason.MANUAL_DEAL_REASON_ALWAYS_MANUAL;

        [ProtoMember(24, Name = @"timestamp", IsRequired = true)]
        public long Timestamp { get; set; }

        [ProtoMember(25, Name = @"markup", IsRequired = true)]
        public long Markup { get; set; }

        [ProtoMember(26, Name = @"stopOut", IsRequired = false)]
        public bool StopOut
        {
            // IsRequired = false matches the attribute's default; presence follows the nullable
            // backing field, as it does for the other optional members.
            get => __pbn__StopOut ?? default;
            set => __pbn__StopOut = value;
        }
        public bool ShouldSerializeStopOut() => __pbn__StopOut != null;
        public void ResetStopOut() => __pbn__StopOut = null;
        private bool? __pbn__StopOut;

        [ProtoMember(27, Name = @"closeWithPID", IsRequired = false)]
        public long CloseWithPID
        {
            get => __pbn__CloseWithPID ?? default;
            set => __pbn__CloseWithPID = value;
        }
        public bool ShouldSerializeCloseWithPID() => __pbn__CloseWithPID != null;
        public void ResetCloseWithPID() => __pbn__CloseWithPID = null;
        private long? __pbn__CloseWithPID;

        /// <summary>
        /// Required like the identifiers above, so 0 is written if it is never set.
        /// </summary>
        [ProtoMember(28, Name = @"depositAssetId", IsRequired =true)]
        public long DepositAssetId { get; set; }

        /// <summary>
        /// Exposes the payload type enum as its underlying uint for IHasPayloadType.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        /// <summary>
        /// Passes presence flags only for StopOut, Comment and CloseWithPID. LimitPrice,
        /// DesiredVWAP, Stake and TriggerPrice go through Property with their getter values, so an
        /// unset one is passed as 0, the same as an explicit 0. Comment alone uses StringProperty,
        /// with 80 as its final argument, while TraderName goes through Property.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger) => protoLogger
            .Property(DealId, nameof(DealId))
            .Property(TraderId, nameof(TraderId))
            .Property(GroupId, nameof(GroupId))
            .Property(TraderLogin, nameof(TraderLogin))
            .Property(BookType, nameof(BookType))
            .Property(CheckTolerance, nameof(CheckTolerance))
            .Property(ClosingOrder, nameof(ClosingOrder))
            .Property(DesiredVWAP, nameof(DesiredVWAP))
            .Property(LimitPrice, nameof(LimitPrice))
            .Property(Markup, nameof(Markup))
            .Property(GuaranteedStopLoss, nameof(GuaranteedStopLoss))
            .Property(StopOut, ShouldSerializeStopOut(), nameof(StopOut))
            .Property(OrderId, nameof(OrderId))
            .Property(OrderType, nameof(OrderType))
            .Property(PositionId, nameof(PositionId))
            .Property(Reason, nameof(Reason))
            .Property(Stake, nameof(Stake))
            .Property(SymbolId, nameof(SymbolId))
            .Property(Timestamp, nameof(Timestamp))
            .Property(TradeSide, nameof(TradeSide))
            .Property(TraderName, nameof(TraderName))
            .Property(DepositAssetId, nameof(DepositAssetId))
            .Property(TriggerPrice, nameof(TriggerPrice))
            .Property(Volume, nameof(Volume))
            .StringProperty(Comment, ShouldSerializeComment(), nameof(Comment), 80)
            .Property(CloseWithPID, ShouldSerializeCloseWithPID(), nameof(CloseWithPID));
    }
}
