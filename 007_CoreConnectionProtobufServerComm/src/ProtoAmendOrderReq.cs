/*
 * Defines the protobuf-net wire message for amending an existing order, mapping each property to a
 * protobuf tag through attributes. Each optional field keeps a nullable backing store, so the
 * class can tell "never assigned" apart from "assigned the type's default". The public getter
 * substitutes a default, ShouldSerialize reports whether a value was assigned, and Reset returns
 * the field to unassigned. OrderId is the only field marked IsRequired. IHasPayloadType exposes
 * the message type as a number, and Log passes every field and its assigned flag to a log builder.
 */
using System;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Protobuf-net matches members by their ProtoMember tag numbers, not by name or declaration
    /// order. Tags 10 and 11 are not used by this class. Renumbering an existing tag changes the
    /// wire format that other parties decode.
    /// </summary>
    [ProtoBuf.ProtoContract]
    public class ProtoAmendOrderReq : ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject, IProtoAmendOrderRequest
    {
        /// <summary>
        /// Protobuf-net calls this hook to keep fields whose tags it does not recognise in
        /// __pbn__extensionData. The store is created only when createIfMissing is true, so unknown
        /// tags from a sender survive a read followed by a write.
        /// </summary>
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private ProtoBuf.IExtension __pbn__extensionData;

        [ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(Common.ProtoCSPayloadType.PROTO_AMEND_ORDER_REQ)]
        public Common.ProtoCSPayloadType PayloadType
        {
            // When nothing was assigned, the getter falls back to PROTO_AMEND_ORDER_REQ, matching
            // the DefaultValue attribute. Readers therefore always see this message's own type,
            // even when field 1 was never written.
            get { return __pbn__PayloadType ?? Common.ProtoCSPayloadType.PROTO_AMEND_ORDER_REQ; }
            set { __pbn__PayloadType = value; }
        }
        /// <summary>
        /// Protobuf-net calls a method named ShouldSerialize plus the property name to decide
        /// whether to emit the tag. Here payloadType goes on the wire only after an explicit
        /// assignment or after being read from input.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private Common.ProtoCSPayloadType? __pbn__PayloadType; 

        /// <summary>
        /// Because the field is required, protobuf-net writes it even when it holds 0, its initial
        /// value. It has no ShouldSerialize/Reset pair, so it is never treated as unassigned.
        /// </summary>
        [ProtoBuf.ProtoMember(2, Name = @"orderId", IsRequired = true)]
        public long OrderId { get; set; } = default!;

        [ProtoBuf.ProtoMember(3, Name = @"timeInForce")]
        [global::System.ComponentModel.DefaultValue(Common.ProtoTimeInForce.GOOD_TILL_CANCEL)]
        public Common.ProtoTimeInForce TimeInForce
        {
            // An unassigned time in force reads as GOOD_TILL_CANCEL, but because
            // ShouldSerializeTimeInForce is false it is not sent.
            get { return __pbn__TimeInForce ?? Common.ProtoTimeInForce.GOOD_TILL_CANCEL; }
            set { __pbn__TimeInForce = value; }
        }
        public bool ShouldSerializeTimeInForce() => __pbn__TimeInForce != null;
        public void ResetTimeInForce() => __pbn__TimeInForce = null;
        private Common.ProtoTimeInForce? __pbn__TimeInForce;

        [ProtoBuf.ProtoMember(4, Name = @"limitPrice")]
        public double LimitPrice
        {
            // An unassigned limit price reads as 0. Example: after LimitPrice = 0,
            // ShouldSerializeLimitPrice returns true and a 0 is written under tag 4. After
            // ResetLimitPrice the getter still returns 0, but the tag is omitted. The two states
            // differ only on the wire and in Log.
            get { return __pbn__LimitPrice ?? default; }
            set { __pbn__LimitPrice = value; }
        }
        public bool ShouldSerializeLimitPrice() => __pbn__LimitPrice != null;
        public void ResetLimitPrice() => __pbn__LimitPrice = null;
        private double? __pbn__LimitPrice;

        [ProtoBuf.ProtoMember(5, Name = @"stopPrice")]
        public double StopPrice
        {
            get { return __pbn__StopPrice ?? default; }
            set { __pbn__StopPrice = value; }
        }
        public bool ShouldSerializeStopPrice() => __pbn__StopPrice != null;
        public void ResetStopPrice() => __pbn__StopPrice = null;
        private double? __pbn__StopPrice;

        [ProtoBuf.ProtoMember(6, Name = @"expirationTimestamp")]
        public long ExpirationTimestamp
        {
            // Unassigned timestamps read as 0 and are omitted; the same pattern applies to
            // DesiredOpenTimestamp under tag 23.
            get { return __pbn__ExpirationTimestamp ?? default; }
            set { __pbn__ExpirationTimestamp = value; }
        }
        public bool ShouldSerializeExpirationTimestamp() => __pbn__ExpirationTimestamp != null;
        public void ResetExpirationTimestamp() => __pbn__ExpirationTimestamp = null;
        private long? __pbn__ExpirationTimestamp;

        /// <summary>
        /// Obsolete only makes the compiler warn where MinVolume is used. The field is still read,
        /// written under tag 7 when assigned, and logged.
        /// </summary>
        [global::System.Obsolete]
        [ProtoBuf.ProtoMember(7, Name = @"minVolume")]
        public long MinVolume
        {
            get { return __pbn__MinVolume ?? default; }
            set { __pbn__MinVolume = value; }
        }
        public bool ShouldSerializeMinVolume() => __pbn__MinVolume != null;
        public void ResetMinVolume() => __pbn__MinVolume = null;
        private long? __pbn__MinVolume;

        [ProtoBuf.ProtoMember(8, Name = @"stopLoss")]
        public double StopLoss
        {
            get { return __pbn__StopLoss ?? default; }
            set { __pbn__StopLoss = value; }
        }
        public bool ShouldSerializeStopLoss() => __pbn__StopLoss != null;
        public void ResetStopLoss() => __pbn__StopLoss = null;
        private double? __pbn__StopLoss;

        [ProtoBuf.ProtoMember(9, Name = @"takeProfit")]
        public double TakeProfit
        {
            get { return __pbn__TakeProfit ?? default; }
            set { __pbn__TakeProfit = value; }
        }
        public bool ShouldSerializeTakeProfit() => __pbn__TakeProfit != null;
        public void ResetTakeProfit() => __pbn__TakeProfit = null;
        private double? __pbn__TakeProfit;

        [ProtoBuf.ProtoMember(12, Name = @"comment")]
        [global::System.ComponentModel.DefaultValue("")]
        public string Comment
        {
            // The getter returns "" when unassigned. Assigning null stores null, which has the
            // same effect as ResetComment: the tag is then not written.
            get { return __pbn__Comment ?? ""; }
            set { __pbn__Comment = value; }
        }
        public bool ShouldSerializeComment() => __pbn__Comment != null;
        public void ResetComment() => __pbn__Comment = null;
        private string __pbn__Comment;

        [ProtoBuf.ProtoMember(13, Name = @"channel")]
        [global::System.ComponentModel.DefaultValue("")]
        public string Channel
        {
            // Channel follows the same rule as Comment: an empty string is returned when
            // unassigned, and null clears the field.
            get { return __pbn__Channel ?? ""; }
            set { __pbn__Channel = value; }
        }
        public bool ShouldSerializeChannel() => __pbn__Channel != null;
        public void ResetChannel() => __pbn__Channel = null;
        private string __pbn__Channel;

        [ProtoBuf.ProtoMember(14, Name = @"relativeStopLoss")]
        public long RelativeStopLoss
        {
            get { return __pbn__RelativeStopLoss ?? default; }
            set { __pbn__RelativeStopLoss = value; }
        }
        public bool ShouldSerializeRelativeStopLoss() => __pbn__RelativeStopLoss != null;
        public void ResetRelativeStopLoss() => __pbn__RelativeStopLoss = null;
        private long? __pbn__RelativeStopLoss;

        [ProtoBuf.ProtoMember(15, Name = @"relativeTakeProfit")]
        public long RelativeTakeProfit
        {
            get { return __pbn__RelativeTakeProfit ?? default; }
            set { __pbn__RelativeTakeProfit = value; }
        }
        public bool ShouldSerializeRelativeTakeProfit() => __pbn__RelativeTakeProfit != null;
        public void ResetRelativeTakeProfit() => __pbn__RelativeTakeProfit = null;
        private long? __pbn__RelativeTakeProfit;

        [ProtoBuf.ProtoMember(16, Name = @"volume")]
        public long Volume
        {
            // Volume is optional in this message and falls back to 0 when unassigned, unlike the
            // close-position request, where volume is required.
            get { return __pbn__Volume ?? default; }
            set { __pbn__Volume = value; }
        }
        public bool ShouldSerializeVolume() => __pbn__Volume != null;
        public void ResetVolume() => __pbn__Volume = null;
        private long? __pbn__Volume;

        [ProtoBuf.ProtoMember(17, Name = @"guaranteedStopLoss")]
        public bool GuaranteedStopLoss
        {
            // For bools, reading false can mean either unassigned or explicitly false. Only
            // ShouldSerializeGuaranteedStopLoss tells them apart, and TrailingStopLoss works the
            // same way.
            get { return __pbn__GuaranteedStopLoss ?? default; }
            set { __pbn__GuaranteedStopLoss = value; }
        }
        public bool ShouldSerializeGuaranteedStopLoss() => __pbn__GuaranteedStopLoss != null;
        public void ResetGuaranteedStopLoss() => __pbn__GuaranteedStopLoss = null;
        private bool? __pbn__GuaranteedStopLoss;

        [ProtoBuf.ProtoMember(18, Name = @"stake")]
        public long Stake
        {
            get { return __pbn__Stake ?? default; }
            set { __pbn__Stake = value; }
        }
        public bool ShouldSerializeStake() => __pbn__Stake != null;
        public void ResetStake() => __pbn__Stake = null;
        private long? __pbn__Stake;

        [ProtoBuf.ProtoMember(19, Name = @"trailingStopLoss")]
        public bool TrailingStopLoss
        {
            get { return __pbn__TrailingStopLoss ?? default; }
            set { __pbn__TrailingStopLoss = value; }
        }
        public bool ShouldSerializeTrailingStopLoss() => __pbn__TrailingStopLoss != null;
        public void ResetTrailingStopLoss() => __pbn__TrailingStopLoss = null;
        private bool? __pbn__TrailingStopLoss;

        [ProtoBuf.ProtoMember(20, Name = @"stopTriggerMethod")]
        [global::System.ComponentModel.DefaultValue(Common.ProtoOrderTriggerMethod.TRADE)]
        public Common.ProtoOrderTriggerMethod StopTriggerMethod
        {
            // Both trigger-method fields, tags 20 and 21, fall back to TRADE when unassigned and
            // are not sent in that case.
            get { return __pbn__StopTriggerMethod ?? Common.ProtoOrderTriggerMethod.TRADE; }
            set { __pbn__StopTriggerMethod = value; }
        }
        public bool ShouldSerializeStopTriggerMethod() => __pbn__StopTriggerMethod != null;
        public void ResetStopTriggerMethod() => __pbn__StopTriggerMethod = null;
        private Common.ProtoOrderTriggerMethod? __pbn__StopTriggerMethod;

        [ProtoBuf.ProtoMember(21, Name = @"stopLossTriggerMethod")]
        [global::System.ComponentModel.DefaultValue(Common.ProtoOrderTriggerMethod.TRADE)]
        public Common.ProtoOrderTriggerMethod StopLossTriggerMethod
        {
            get { return __pbn__StopLossTriggerMethod ?? Common.ProtoOrderTriggerMethod.TRADE; }
            set { __pbn__StopLossTriggerMethod = value; }
        }
        public bool ShouldSerializeStopLossTriggerMethod() => __pbn__StopLossTriggerMethod != null;
        public void ResetStopLossTriggerMethod() => __pbn__StopLossTriggerMethod = null;
        private Common.ProtoOrderTriggerMethod? __pbn__StopLossTriggerMethod;

        [ProtoBuf.ProtoMember(22, Name = @"slippageInPoints")]
        public int SlippageInPoints
        {
            // SlippageInPoints is the only int-typed field here; unassigned it reads as 0.
            get { return __pbn__SlippageInPoints ?? default; }
            set { __pbn__SlippageInPoints = value; }
        }
        public bool ShouldSerializeSlippageInPoints() => __pbn__SlippageInPoints != null;
        public void ResetSlippageInPoints() => __pbn__SlippageInPoints = null;
        private int? __pbn__SlippageInPoints;

        [ProtoBuf.ProtoMember(23, Name = @"desiredOpenTimestamp")]
        public long DesiredOpenTimestamp
        {
            get { return __pbn__DesiredOpenTimestamp ?? default; }
            set { __pbn__DesiredOpenTimestamp = value; }
        }
        public bool ShouldSerializeDesiredOpenTimestamp() => __pbn__DesiredOpenTimestamp != null;
        public void ResetDesiredOpenTimestamp() => __pbn__DesiredOpenTimestamp = null;
        private long? __pbn__DesiredOpenTimestamp;
        /// <summary>
        /// The checked cast throws OverflowException if the enum value is negative, instead of
        /// wrapping to a large uint. An unassigned field yields the numeric value of
        /// PROTO_AMEND_ORDER_REQ through the getter's fallback.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

        /// <summary>
        /// Reports the fields to the builder in alphabetical order of name. Each optional value
        /// travels with its ShouldSerialize flag, while OrderId uses the overload without a flag
        /// because it is required. PayloadType is not passed.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.Property(Channel, ShouldSerializeChannel(), nameof(Channel))
                .Property(Comment, ShouldSerializeComment(), nameof(Comment))
                .Property(DesiredOpenTimestamp, ShouldSerializeDesiredOpenTimestamp(), nameof(DesiredOpenTimestamp))
                .Property(ExpirationTimestamp, ShouldSerializeExpirationTimestamp(), nameof(ExpirationTimestamp))
                .Property(GuaranteedStopLoss, ShouldSerializeGuaranteedStopLoss(), nameof(GuaranteedStopLoss))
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
                .Property(TrailingStopLoss, ShouldSerializeTrailingStopLoss(), nameof(TrailingStopLoss))
                .Property(Volume, ShouldSerializeVolume(), nameof(Volume));
        }
    }
}
