/*
 * Describes one manual deal as a protobuf-net message: trader, position, order, symbol and deal
 * identity, order kind and side, price and volume values, the reason and a timestamp, plus
 * optional manager details. Required members are written on every serialization. Each optional
 * member is backed by a nullable field whose presence its ShouldSerialize method checks and its
 * Reset method clears. Log sends every member to the builder, the optional ones together with
 * their presence flag, and Timestamp through the builder's separate timestamp call.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoManualDeal : IExtensible, ILoggableProtoObject
    {
        /// <summary>
        /// Keeps undeclared fields read from the wire so they are written back when the message is
        /// serialized again.
        /// </summary>
        private IExtension __pbn__extensionData;
        private string __pbn__TraderName;
        /// <summary>
        /// Null in any of these means the optional member is absent; the matching getter then
        /// returns 0 or false.
        /// </summary>
        private long? __pbn__LimitPrice;
        private long? __pbn__DesiredVWAP;
        private long? __pbn__Stake;
        private long? __pbn__TriggerPrice;
        private long? __pbn__ManagerId;
        private long? __pbn__ManagerLogin;
        private bool? __pbn__StopOut;
        private long? __pbn__CloseWithPID;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1,Name = "traderId",IsRequired = true)]
        public long TraderId { get; set;}

        [ProtoMember(2,Name = "traderLogin",IsRequired = true)]
        public long TraderLogin { get; set;}

        /// <summary>
        /// TraderName reads as "" when absent; assigning null through the setter marks it absent
        /// again, the same as ResetTraderName.
        /// </summary>
        [ProtoMember(3,Name = "traderName",IsRequired = false)]
        [DefaultValue("")]
        public string TraderName
        {
            get { return __pbn__TraderName ?? ""; }
            set { __pbn__TraderName = value; }
        }
        public bool ShouldSerializeTraderName() => __pbn__TraderName != null;
        public void ResetTraderName() => __pbn__TraderName = null;

        /// <summary>
        /// Tag numbers jump from 3 to 5 here. Tags are the wire identity of each member, so
        /// existing numbers must stay unchanged when members are added or renamed.
        /// </summary>
        [ProtoMember(5,Name = "positionId",IsRequired = true)]
        public long PositionId { get; set;}

        [ProtoMember(6,Name = "symbolId",IsRequired = true)]
        public long SymbolId { get; set;}

        [ProtoMember(7,Name = "orderId",IsRequired = true)]
        public long OrderId { get; set;}

        /// <summary>
        /// The initializers set the enum values a new instance starts with. These members are
        /// required and written even if never assigned, so an untouched message goes out as MARKET,
        /// BUY and BOOK_A.
        /// </summary>
        [ProtoMember(8,Name = "orderType",IsRequired = true)]
        public ProtoOrderType OrderType { get; set;} = ProtoOrderType.MARKET;
        [ProtoMember(9,Name = "tradeSide",IsRequired = true)]
        public ProtoTradeSide TradeSide { get; set;} = ProtoTradeSide.BUY;
        [ProtoMember(10,Name = "bookType",IsRequired = true)]
        public ProtoBookType BookType { get; set;} = ProtoBookType.BOOK_A;
        [ProtoMember(11,Name = "closingOrder",IsRequired = true)]
        public bool ClosingOrder { get; set;}

        [ProtoMember(12,Name = "guaranteedStopLoss",IsRequired = true)]
        public bool GuaranteedStopLoss { get; set;}
  
        [ProtoMember(13,Name = "checkTolerance",IsRequired = true)]
        public bool CheckTolerance { get; set;}
  
        /// <summary>
        /// LimitPrice and DesiredVWAP are optional longs. For example, LimitPrice = 0 makes
        /// ShouldSerializeLimitPrice true and 0 is written, while a message that never set it omits
        /// the member yet still reads 0.
        /// </summary>
        [ProtoMember(14,Name = "limitPrice",IsRequired = false)]
        public long LimitPrice
        {
            get { return __pbn__LimitPrice.GetValueOrDefault(); }
            set { __pbn__LimitPrice = value; }
        }
        public bool ShouldSerializeLimitPrice() => __pbn__LimitPrice != null;
        public void ResetLimitPrice() => __pbn__LimitPrice = null;
  
        [ProtoMember(15,Name = "desiredVWAP",IsRequired = false)]
        public long DesiredVWAP
        {
            get { return __pbn__DesiredVWAP.GetValueOrDefault(); }
            set { __pbn__DesiredVWAP = value; }
        }
        public bool ShouldSerializeDesiredVWAP() => __pbn__DesiredVWAP != null;
        public void ResetDesiredVWAP() => __pbn__DesiredVWAP = null;
  
        [ProtoMember(16,Name = "dealId",IsRequired = true)]
        public long DealId { get; set;}
  
        [ProtoMember(17,Name = "volume",IsRequired = true)]
        public long Volume { get; set;}

        [ProtoMember(18,Name = "stake",IsRequired = false)]
        public long Stake
        {
            get { return __pbn__Stake.GetValueOrDefault(); }
            set { __pbn__Stake = value; }
        }
        public bool ShouldSerializeStake() => __pbn__Stake != null;
        public void ResetStake() => __pbn__Stake = null;

        [ProtoMember(19,Name = "triggerPrice",IsRequired = false)]
        public long TriggerPrice
        {
            get { return __pbn__TriggerPrice.GetValueOrDefault(); }
            set { __pbn__TriggerPrice = value; }
        }
        public bool ShouldSerializeTriggerPrice() => __pbn__TriggerPrice != null;
        public void ResetTriggerPrice() => __pbn__TriggerPrice = null;
  
        [ProtoMember(20,Name = "groupId",IsRequired = true)]
        public long GroupId { get; set;}

        /// <summary>
        /// Reason starts as MANUAL_DEAL_REASON_ALWAYS_MANUAL and, being required, is always
        /// written, so a sender that never sets it sends that reason.
        /// </summary>
        [ProtoMember(21,Name = "reason",IsRequired = true)]
        public ProtoManualDealReason Reason { get; set;} = ProtoManualDealReason.MANUAL_DEAL_REASON_ALWAYS_MANUAL;
        [ProtoMember(22,Name = "timestamp",IsRequired = true)]    
        public long Timestamp { get; set;}

        /// <summary>
        /// ManagerId and ManagerLogin are tracked separately, so one can be present without the
        /// other.
        /// </summary>
        [ProtoMember(23,Name = "managerId",IsRequired = false)]
        public long ManagerId
        {
            get { return __pbn__ManagerId.GetValueOrDefault(); }
            set { __pbn__ManagerId = value; }
        }
        public bool ShouldSerializeManagerId() => __pbn__ManagerId != null;
        public void ResetManagerId() => __pbn__ManagerId = null;

        [ProtoMember(24,Name = "managerLogin",IsRequired = false)]
        public long ManagerLogin
        {
            get { return __pbn__ManagerLogin.GetValueOrDefault(); }
            set { __pbn__ManagerLogin = value; }
        }
        public bool ShouldSerializeManagerLogin() => __pbn__ManagerLogin != null;
        public void ResetManagerLogin() => __pbn__ManagerLogin = null;

        [ProtoMember(25,Name = "markup",IsRequired = true)]
        public long Markup { get; set;}
  
        /// <summary>
        /// StopOut = false still counts as present; StopOut is omitted only when it was never set
        /// or has been reset.
        /// </summary>
        [ProtoMember(26,Name = "stopOut",IsRequired = false)]
        public bool StopOut
        {
            get { return __pbn__StopOut.GetValueOrDefault(); }
            set { __pbn__StopOut = value; }
        }
        public bool ShouldSerializeStopOut() => __pbn__StopOut != null;
        public void ResetStopOut() => __pbn__StopOut = null;
  
        [ProtoMember(27,Name = "closeWithPID",IsRequired = false)]
        public long CloseWithPID
        {
            get { return __pbn__CloseWithPID.GetValueOrDefault(); }
            set { __pbn__CloseWithPID = value; }
        }
        public bool ShouldSerializeCloseWithPID() => __pbn__CloseWithPID != null;
        public void ResetCloseWithPID() => __pbn__CloseWithPID = null;
  
        /// <summary>
        /// DepositAssetId is required, so it is written even when 0, and there is no presence flag
        /// to tell 0 from unset.
        /// </summary>
        [ProtoMember(28,Name = "depositAssetId",IsRequired = true)]
        public long DepositAssetId { get; set;}

        public void Log(IProtoLogBuilder builder)
        {
            // Members appear in alphabetical order of their names rather than in tag order.
            // Optional members pass their ShouldSerialize result so the builder knows whether the
            // value was present.
            builder.Property(BookType, "BookType")
                .Property(CheckTolerance, "CheckTolerance")
                .Property(CloseWithPID, ShouldSerializeCloseWithPID(), "CloseWithPID")
                .Property(ClosingOrder, "ClosingOrder")
                .Property(DealId, "DealId")
                .Property(DepositAssetId, "DepositAssetId")
                .Property(DesiredVWAP, ShouldSerializeDesiredVWAP(), "DesiredVWAP")
                .Property(GroupId, "GroupId")
                .Property(GuaranteedStopLoss, "GuaranteedStopLoss")
                .Property(LimitPrice, ShouldSerializeLimitPrice(), "LimitPrice")
                .Property(ManagerId, ShouldSerializeManagerId(), "ManagerId")
                .Property(ManagerLogin, ShouldSerializeManagerLogin(), "ManagerLogin")
                .Property(Markup, "Markup")
                .Property(OrderId, "OrderId")
                .Property(OrderType, "OrderType")
                .Property(PositionId, "PositionId")
                .Property(Reason, "Reason")
                .Property(Stake, ShouldSerializeStake(), "Stake")
                .Property(StopOut, ShouldSerializeStopOut(), "StopOut")
                .Property(SymbolId, "SymbolId")
                .TimestampProperty(Timestamp, "Timestamp")
                .Property(TraderId, "TraderId")
                .Property(TraderLogin, "TraderLogin")
                .Property(TraderName, ShouldSerializeTraderName(), "TraderName")
                .Property(TradeSide, "TradeSide")
                .Property(TriggerPrice, ShouldSerializeTriggerPrice(), "TriggerPrice")
                .Property(Volume, "Volume");
        }
    }
}
