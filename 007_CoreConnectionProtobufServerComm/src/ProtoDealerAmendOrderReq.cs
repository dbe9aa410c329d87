/*
 * Carries one amend-order request as a protobuf-net contract. ignoreValidation, traderId and
 * orderId are plain required properties, and every other field sits in a nullable backing field so
 * the object knows which ones were set. Each optional property has three parts: a getter that
 * falls back to a default, a ShouldSerialize method that protobuf-net consults to decide whether
 * the field goes on the wire, and a Reset method that clears it back to absent. Unknown fields
 * read from the wire are kept in extension data. Log hands every field, with its presence flag
 * where it has one, to a log builder.
 */
using System;
using System.ComponentModel;
using Core.Framework.Extension;
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common 
{
    [global::ProtoBuf.ProtoContract()]
    public class ProtoDealerAmendOrderReq : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject, IProtoAmendOrderRequest
    {
        /// <summary>
        /// Field 1 is optional, but the getter falls back to this class's own payload type. A
        /// freshly built object therefore reports PROTO_DEALER_AMEND_ORDER_REQ, even though nothing
        /// is written for it until PayloadType is assigned.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType", IsRequired = false)]
        [DefaultValue(ProtoCSPayloadType.PROTO_DEALER_AMEND_ORDER_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_DEALER_AMEND_ORDER_REQ; }
            set { __pbn__PayloadType = value; }
        }
        /// <summary>
        /// protobuf-net calls ShouldSerializeX to decide whether to write field X, and here that
        /// means the backing field is non-null. A value explicitly set to the default is still
        /// sent, while a never-set or reset field is omitted. The same pattern repeats for every
        /// optional member below.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Required members have no backing field or presence check: they are always written, and
        /// false or 0 is sent as a real value rather than treated as absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"ignoreValidation", IsRequired = true)]
        public bool IgnoreValidation { get; set; }

        [global::ProtoBuf.ProtoMember(3, Name = @"traderId", IsRequired = true)]
        public ulong TraderId { get; set; }

        [global::ProtoBuf.ProtoMember(4, Name = @"orderId", IsRequired = true)]
        public long OrderId { get; set; }

        /// <summary>
        /// When unset, the getter reports GOOD_TILL_CANCEL, which matches the DefaultValue
        /// attribute, yet ShouldSerializeTimeInForce stays false until a value is assigned.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name = @"timeInForce", IsRequired = false)]
        [DefaultValue(ProtoTimeInForce.GOOD_TILL_CANCEL)]
        public ProtoTimeInForce TimeInForce
        {
            get { return __pbn__TimeInForce ?? ProtoTimeInForce.GOOD_TILL_CANCEL; }
            set { __pbn__TimeInForce = value; }
        }
        public bool ShouldSerializeTimeInForce() => __pbn__TimeInForce != null;
        public void ResetTimeInForce() => __pbn__TimeInForce = null;
        private ProtoTimeInForce? __pbn__TimeInForce;

        [global::ProtoBuf.ProtoMember(6, Name = @"limitPrice", IsRequired = false)]
        public double LimitPrice
        {
            // Example: after LimitPrice = 0, the backing field holds 0, ShouldSerializeLimitPrice
            // is true and field 6 is written as 0. After ResetLimitPrice, the getter still returns
            // 0 but the field is left out, so callers must check ShouldSerializeLimitPrice to tell
            // the two apart.
            get { return __pbn__LimitPrice ?? default; }
            set { __pbn__LimitPrice = value; }
        }
        public bool ShouldSerializeLimitPrice() => __pbn__LimitPrice != null;
        public void ResetLimitPrice() => __pbn__LimitPrice = null;
        private double? __pbn__LimitPrice;

        [global::ProtoBuf.ProtoMember(7, Name = @"stopPrice", IsRequired = false)]
        public double StopPrice
        {
            get { return __pbn__StopPrice ?? default; }
            set { __pbn__StopPrice = value; }
        }
        public bool ShouldSerializeStopPrice() => __pbn__StopPrice != null;
        public void ResetStopPrice() => __pbn__StopPrice = null;
        private double? __pbn__StopPrice;

        [global::ProtoBuf.ProtoMember(8, Name = @"expirationTimestamp", IsRequired = false)]
        public long ExpirationTimestamp
        {
            get { return __pbn__ExpirationTimestamp ?? default; }
            set { __pbn__ExpirationTimestamp = value; }
        }
        public bool ShouldSerializeExpirationTimestamp() => __pbn__ExpirationTimestamp != null;
        public void ResetExpirationTimestamp() => __pbn__ExpirationTimestamp = null;
        private long? __pbn__ExpirationTimestamp;

        /// <summary>
        /// Marked Obsolete, so code reading or writing MinVolume gets a compiler warning, yet it is
        /// still serialized under tag 9 and still included in Log.
        /// </summary>
        [Obsolete, global::ProtoBuf.ProtoMember(9, Name = @"minVolume", IsRequired = false)]
        public long MinVolume
        {
            get { return __pbn__MinVolume ?? default; }
            set { __pbn__MinVolume = value; }
        }
        public bool ShouldSerializeMinVolume() => __pbn__MinVolume != null;
        public void ResetMinVolume() => __pbn__MinVolume = null;
        private long? __pbn__MinVolume;

        [global::ProtoBuf.ProtoMember(10, Name = @"stopLoss", IsRequired = false)]
        public double StopLoss
        {
            get { return __pbn__StopLoss ?? default; }
            set { __pbn__StopLoss = value; }
        }
        public bool ShouldSerializeStopLoss() => __pbn__StopLoss != null;
        public void ResetStopLoss() => __pbn__StopLoss = null;
        private double? __pbn__StopLoss;

        [global::ProtoBuf.ProtoMember(11, Name = @"takeProfit", IsRequired = false)]
        public double TakeProfit
        {
            get { return __pbn__TakeProfit ?? default; }
            set { __pbn__TakeProfit = value; }
        }
        public bool ShouldSerializeTakeProfit() => __pbn__TakeProfit != null;
        public void ResetTakeProfit() => __pbn__TakeProfit = null;
        private double? __pbn__TakeProfit;

        /// <summary>
        /// Tag numbers jump from 11 to 15 here. The numbers, not declaration order, identify fields
        /// on the wire, so a new member must take a number not already used in this contract.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, Name = @"channel", IsRequired = false)]
        [DefaultValue("")]
        public string Channel
        {
            // Assigning null is the same as calling ResetChannel: the backing field becomes null,
            // the getter returns an empty string and the field is not written.
            get { return __pbn__Channel ?? ""; }
            set { __pbn__Channel = value; }
        }
        public bool ShouldSerializeChannel() => __pbn__Channel != null;
        public void ResetChannel() => __pbn__Channel = null;
        private string __pbn__Channel;

        /// <summary>
        /// Unlike the absolute StopLoss and TakeProfit, which are doubles, the relative variants
        /// are carried as long integers.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, Name = @"relativeStopLoss", IsRequired = false)]
        public long RelativeStopLoss
        {
            get { return __pbn__RelativeStopLoss ?? default; }
            set { __pbn__RelativeStopLoss = value; }
        }
        public bool ShouldSerializeRelativeStopLoss() => __pbn__RelativeStopLoss != null;
        public void ResetRelativeStopLoss() => __pbn__RelativeStopLoss = null;
        private long? __pbn__RelativeStopLoss;

        [global::ProtoBuf.ProtoMember(17, Name = @"relativeTakeProfit", IsRequired = false)]
        public long RelativeTakeProfit
        {
            get { return __pbn__RelativeTakeProfit ?? default; }
            set { __pbn__RelativeTakeProfit = value; }
        }
        public bool ShouldSerializeRelativeTakeProfit() => __pbn__RelativeTakeProfit != null;
        public void ResetRelativeTakeProfit() => __pbn__RelativeTakeProfit = null;
        private long? __pbn__RelativeTakeProfit;

        [global::ProtoBuf.ProtoMember(18, Name = @"volume", IsRequired = false)]
        public long Volume
        {
            get { return __pbn__Volume ?? default; }
            set { __pbn__Volume = value; }
        }
        public bool ShouldSerializeVolume() => __pbn__Volume != null;
        public void ResetVolume() => __pbn__Volume = null;
        private long? __pbn__Volume;

        [global::ProtoBuf.ProtoMember(19, Name = @"guaranteedStopLoss", IsRequired = false)]
        public bool GuaranteedStopLoss
        {
            // For optional bools the getter returns false both when unset and when explicitly set
            // to false; only ShouldSerializeGuaranteedStopLoss separates the two cases.
            get { return __pbn__GuaranteedStopLoss ?? default; }
            set { __pbn__GuaranteedStopLoss = value; }
        }
        public bool ShouldSerializeGuaranteedStopLoss() => __pbn__GuaranteedStopLoss != null;
        public void ResetGuaranteedStopLoss() => __pbn__GuaranteedStopLoss = null;
        private bool? __pbn__GuaranteedStopLoss;

        [global::ProtoBuf.ProtoMember(20, Name = @"stake", IsRequired = false)]
        public long Stake
        {
            get { return __pbn__Stake ?? default; }
            set { __pbn__Stake = value; }
        }
        public bool ShouldSerializeStake() => __pbn__Stake != null;
        public void ResetStake() => __pbn__Stake = null;
        private long? __pbn__Stake;

        [global::ProtoBuf.ProtoMember(21, Name = @"trailingStopLoss", IsRequired = false)]
        public bool TrailingStopLoss
        {
            get { return __pbn__TrailingStopLoss ?? default; }
            set { __pbn__TrailingStopLoss = value; }
        }
        public bool ShouldSerializeTrailingStopLoss() => __pbn__TrailingStopLoss != null;
        public void ResetTrailingStopLoss() => __pbn__TrailingStopLoss = null;
        private bool? __pbn__TrailingStopLoss;

        [global::ProtoBuf.ProtoMember(22, Name = @"stopTriggerMethod", IsRequired = false)]
        [DefaultValue(ProtoOrderTriggerMethod.TRADE)]
        public ProtoOrderTriggerMethod StopTriggerMethod
        {
            // Both trigger-method fields fall back to TRADE when unset, independently of each
            // other.
            get { return __pbn__StopTriggerMethod ?? ProtoOrderTriggerMethod.TRADE; }
            set { __pbn__StopTriggerMethod = value; }
        }
        public bool ShouldSerializeStopTriggerMethod() => __pbn__StopTriggerMethod != null;
        public void ResetStopTriggerMethod() => __pbn__StopTriggerMethod = null;
        private ProtoOrderTriggerMethod? __pbn__StopTriggerMethod;

        [global::ProtoBuf.ProtoMember(23, Name = @"stopLossTriggerMethod", IsRequired = false)]
        [DefaultValue(ProtoOrderTriggerMethod.TRADE)]
        public ProtoOrderTriggerMethod StopLossTriggerMethod
        {
            get { return __pbn__StopLossTriggerMethod ?? ProtoOrderTriggerMethod.TRADE; }
            set { __pbn__StopLossTriggerMethod = value; }
        }
        public bool ShouldSerializeStopLossTriggerMethod() => __pbn__StopLossTriggerMethod != null;
        public void ResetStopLossTriggerMethod() => __pbn__StopLossTriggerMethod = null;
        private ProtoOrderTriggerMethod? __pbn__StopLossTriggerMethod;

        [global::ProtoBuf.ProtoMember(24, Name = @"slippageInPoints", IsRequired = false)]
        public int SlippageInPoints
        {
            get { return __pbn__SlippageInPoints ?? default; }
            set { __pbn__SlippageInPoints = value; }
        }
        public bool ShouldSerializeSlippageInPoints() => __pbn__SlippageInPoints != null;
        public void ResetSlippageInPoints() => __pbn__SlippageInPoints = null;
        private int? __pbn__SlippageInPoints;

        [global::ProtoBuf.ProtoMember(25, Name = @"desiredOpenTimestamp", IsRequired = false)]
        public long DesiredOpenTimestamp
        {
            get { return __pbn__DesiredOpenTimestamp ?? default; }
            set { __pbn__DesiredOpenTimestamp = value; }
        }
        public bool ShouldSerializeDesiredOpenTimestamp() => __pbn__DesiredOpenTimestamp != null;
        public void ResetDesiredOpenTimestamp() => __pbn__DesiredOpenTimestamp = null;
        private long? __pbn__DesiredOpenTimestamp;

        /// <summary>
        /// Holds fields read from the wire that this contract does not declare, so they survive a
        /// deserialize and reserialize round trip instead of being dropped.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        /// <summary>
        /// protobuf-net calls this through IExtensible. With createIfMissing false it can return
        /// null when no unknown fields were read; with true it allocates the store in
        /// __pbn__extensionData.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        #region Explicit properties

        /// <summary>
        /// Exposes the payload type as its numeric enum value through the public getter, so an
        /// unset field still yields the value of PROTO_DEALER_AMEND_ORDER_REQ.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        #endregion

        #region Explicit interface methods

        /// <summary>
        /// Required fields are passed with just value and name, while each optional field also
        /// passes its ShouldSerialize result. The builder thus learns whether a field was set, not
        /// only the getter's fallback. Fields are listed alphabetically, and PayloadType and
        /// extension data are not logged.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger) =>
            protoLogger
                .Property(Channel, ShouldSerializeChannel(), nameof(Channel))
                .Property(DesiredOpenTimestamp, ShouldSerializeDesiredOpenTimestamp(), nameof(DesiredOpenTimestamp))
                .Property(ExpirationTimestamp, ShouldSerializeExpirationTimestamp(), nameof(ExpirationTimestamp))
                .Property(GuaranteedStopLoss, ShouldSerializeGuaranteedStopLoss(), nameof(GuaranteedStopLoss))
                .Property(IgnoreValidation, nameof(IgnoreValidation))
                .Property(LimitPrice, ShouldSerializeLimitPrice(), nameof(LimitPrice))
                .Property(MinVolume, ShouldSerializeMinVolume(), nameof(MinVolume))
                .Property(OrderId, nameof(OrderId))
                .Property(RelativeStopLoss, ShouldSerializeRelativeStopLoss(), nameof(RelativeStopLoss))
                .Property(RelativeTakeProfit, ShouldSerializeRelativeTakeProfit(), nameof(RelativeTakeProfit))
                .Property(SlippageInPoints, ShouldSerializeSlippageInPoints(), nameof(SlippageInPoints))
                .Property(Stake, ShouldSerializeStake(), nameof(Stake))
                .Property(StopLoss, ShouldSerializeStopLoss(), nameof(StopLoss))
                .Property(StopLossTriggerMethod, ShouldSerializeStopLossTriggerMethod(), nameof(StopLossTriggerMethod))
                .Property(StopPrice, ShouldSerializeStopPrice(), nameof(StopPrice))
                .Property(StopTriggerMethod, ShouldSerializeStopTriggerMethod(), nameof(StopTriggerMethod))
                .Property(TakeProfit, ShouldSerializeTakeProfit(), nameof(TakeProfit))
                .Property(TimeInForce, ShouldSerializeTimeInForce(), nameof(TimeInForce))
                .Property(TraderId, nameof(TraderId))
                .Property(TrailingStopLoss, ShouldSerializeTrailingStopLoss(), nameof(TrailingStopLoss))
                .Property(Volume, ShouldSerializeVolume(), nameof(Volume));

        #endregion
    }
}
