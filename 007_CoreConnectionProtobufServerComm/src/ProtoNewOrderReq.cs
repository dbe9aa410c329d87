/*
 * Describes the new-order message for protobuf-net. SymbolId, OrderType, TradeSide and Volume are
 * required plain properties, and the optional prices, timestamps, flags, trigger methods and
 * strings each sit in a nullable backing field. Each optional getter falls back to 0, false, "" or
 * an enum default when nothing was assigned. Its ShouldSerialize/Reset pair reports or clears
 * whether a value was given, and Log uses the same flag for each value. AdditionalChannel is a
 * get-only list that is filled in place.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoNewOrderReq : IExtensible, IHasPayloadType, ILoggableProtoObject, IProtoNewOrderRequest
    {
        #region Fields
        /// <summary>
        /// Holds unknown-field data for IExtensible. It stays null until GetExtensionObject is
        /// asked to create it.
        /// </summary>
        private IExtension __pbn__extensionData;
        private string __pbn__Comment;
        private string __pbn__Method;
        private string __pbn__Label;
        private string __pbn__Channel;
        private string __pbn__ClientOrderId;
        private string __pbn__ClientToken;
        /// <summary>
        /// Every nullable field below is null until its property setter runs. Null is the only
        /// state in which the matching ShouldSerialize returns false, so assigning 0, false or ""
        /// still counts as set.
        /// </summary>
        private ProtoCSPayloadType? __pbn__PayloadType;
        private long? __pbn__MinVolume;
        private double? __pbn__LimitPrice;
        private double? __pbn__StopPrice;
        private double? __pbn__StopLoss;
        private double? __pbn__TakeProfit;
        private double? __pbn__BaseSlippagePrice;
        private long? __pbn__PositionId;
        private int? __pbn__SlippageInPoints;
        private long? __pbn__ExpirationTimestamp;
        private long? __pbn__DesiredOpenTimestamp;
        private long? __pbn__RelativeStopLoss;
        private long? __pbn__RelativeTakeProfit;
        private long? __pbn__Stake;
        private double? __pbn__DesiredVWAP;
        private bool? __pbn__GuaranteedStopLoss;
        private bool? __pbn__CheckTolerance;
        private bool? __pbn__TrailingStopLoss;
        private ProtoOrderTriggerMethod? __pbn__StopTriggerMethod;
        private ProtoOrderTriggerMethod? __pbn__StopLossTriggerMethod;
        private ProtoTimeInForce? __pbn__TimeInForce;
        #endregion

        #region Properties
        [ProtoMember(1, Name = @"payloadType"), System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_NEW_ORDER_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            // Reads PROTO_NEW_ORDER_REQ when unset, so a fresh instance reports the right payload
            // type without anyone assigning it.
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_NEW_ORDER_REQ;
            set => __pbn__PayloadType = value;
        }

        /// <summary>
        /// Required and stored directly: it reads 0 until assigned, and Log gets it without an
        /// assigned flag.
        /// </summary>
        [ProtoMember(2, Name = @"symbolId", IsRequired = true)]
        public long SymbolId { get; set; }

        [ProtoMember(3, Name = @"orderType", IsRequired = true)]
        public ProtoOrderType OrderType { get; set; } = ProtoOrderType.MARKET;

        [ProtoMember(4, Name = @"tradeSide", IsRequired = true)]
        public ProtoTradeSide TradeSide { get; set; } = ProtoTradeSide.BUY;

        /// <summary>
        /// Required long with no default other than 0, so a caller that forgets to set it leaves
        /// the volume at 0.
        /// </summary>
        [ProtoMember(5, Name = @"volume", IsRequired = true)]
        public long Volume { get; set; }

        [ProtoMember(6, Name = @"limitPrice")]
        public double LimitPrice
        {
            // An unset limit price reads as 0, the same as an explicit 0. Use
            // ShouldSerializeLimitPrice to tell the two apart.
            get => __pbn__LimitPrice ?? 0;
            set => __pbn__LimitPrice = value;
        }

        [ProtoMember(7, Name = @"stopPrice")]
        public double StopPrice
        {
            get => __pbn__StopPrice ?? 0;
            set => __pbn__StopPrice = value;
        }

        [ProtoMember(8, Name = @"timeInForce"), System.ComponentModel.DefaultValue(ProtoTimeInForce.GOOD_TILL_CANCEL)]
        public ProtoTimeInForce TimeInForce
        {
            // Falls back to GOOD_TILL_CANCEL when unset, which matches the DefaultValue attribute
            // above.
            get => __pbn__TimeInForce ?? ProtoTimeInForce.GOOD_TILL_CANCEL;
            set => __pbn__TimeInForce = value;
        }

        [ProtoMember(9, Name = @"expirationTimestamp")]
        public long ExpirationTimestamp
        {
            // Reads 0 when unset. Log sends it through TimestampProperty rather than the plain
            // Property overload.
            get => __pbn__ExpirationTimestamp ?? 0;
            set => __pbn__ExpirationTimestamp = value;
        }

        /// <summary>
        /// The Obsolete attribute only makes the compiler warn where MinVolume is used. The
        /// ProtoMember mapping remains, so field 10 is still part of the contract and Log still
        /// reports it.
        /// </summary>
        [ProtoMember(10, Name = @"minVolume")]
        [System.Obsolete]
        public long MinVolume
        {
            get => __pbn__MinVolume ?? 0;
            set => __pbn__MinVolume = value;
        }

        [ProtoMember(11, Name = @"stopLoss")]
        public double StopLoss
        {
            get => __pbn__StopLoss ?? 0;
            set => __pbn__StopLoss = value;
        }

        [ProtoMember(12, Name = @"takeProfit")]
        public double TakeProfit
        {
            get => __pbn__TakeProfit ?? 0;
            set => __pbn__TakeProfit = value;
        }

        /// <summary>
        /// Tag numbers jump from 12 to 15 and later skip 17 and 19. The tag is the field's identity
        /// on the wire, so an existing number must not be given to a different field.
        /// </summary>
        [ProtoMember(15, Name = @"comment"), System.ComponentModel.DefaultValue("")]
        public string Comment
        {
            get => __pbn__Comment ?? "";
            set => __pbn__Comment = value;
        }

        [ProtoMember(16, Name = @"method"), System.ComponentModel.DefaultValue("")]
        public string Method
        {
            // Like the other strings, it is checked against null rather than "", so an explicit
            // empty value still counts as set.
            get => __pbn__Method ?? "";
            set => __pbn__Method = value;
        }

        [ProtoMember(18, Name = @"baseSlippagePrice")]
        public double BaseSlippagePrice
        {
            get => __pbn__BaseSlippagePrice ?? 0;
            set => __pbn__BaseSlippagePrice = value;
        }

        [ProtoMember(20, Name = @"label"), System.ComponentModel.DefaultValue("")]
        public string Label
        {
            get => __pbn__Label ?? "";
            set => __pbn__Label = value;
        }

        [ProtoMember(21, Name = @"channel"), System.ComponentModel.DefaultValue("")]
        public string Channel
        {
            get => __pbn__Channel ?? "";
            set => __pbn__Channel = value;
        }

        [ProtoMember(22, Name = @"positionId")]
        public long PositionId
        {
            get => __pbn__PositionId ?? 0;
            set => __pbn__PositionId = value;
        }

        [ProtoMember(23, Name = @"clientOrderId"), System.ComponentModel.DefaultValue("")]
        public string ClientOrderId
        {
            get => __pbn__ClientOrderId ?? "";
            set => __pbn__ClientOrderId = value;
        }

        /// <summary>
        /// ClientToken is obsolete like MinVolume, but it stays mapped to tag 24. Log sends it
        /// through SecureProperty instead of Property.
        /// </summary>
        [ProtoMember(24, Name = @"clientToken"), System.ComponentModel.DefaultValue("")]
        [System.Obsolete]
        public string ClientToken
        {
            get => __pbn__ClientToken ?? "";
            set => __pbn__ClientToken = value;
        }

        [ProtoMember(25, Name = @"relativeStopLoss")]
        public long RelativeStopLoss
        {
            // Stored as a long, while the absolute StopLoss is a double. Nothing in this type
            // checks the relative and absolute forms against each other, so both can be set at
            // once.
            get => __pbn__RelativeStopLoss ?? 0;
            set => __pbn__RelativeStopLoss = value;
        }

        [ProtoMember(26, Name = @"relativeTakeProfit")]
        public long RelativeTakeProfit
        {
            get => __pbn__RelativeTakeProfit ?? 0;
            set => __pbn__RelativeTakeProfit = value;
        }

        [ProtoMember(27, Name = @"stake")]
        public long Stake
        {
            get => __pbn__Stake ?? 0;
            set => __pbn__Stake = value;
        }

        [ProtoMember(28, Name = @"desiredVWAP")]
        public double DesiredVWAP
        {
            get => __pbn__DesiredVWAP ?? 0;
            set => __pbn__DesiredVWAP = value;
        }

        [ProtoMember(29, Name = @"guaranteedStopLoss")]
        public bool GuaranteedStopLoss
        {
            // Reads false when unset. Assigning false still makes
            // ShouldSerializeGuaranteedStopLoss true, so "not requested" and "explicitly false"
            // stay distinct.
            get => __pbn__GuaranteedStopLoss ?? false;
            set => __pbn__GuaranteedStopLoss = value;
        }

        [ProtoMember(30, Name = @"checkTolerance")]
        public bool CheckTolerance
        {
            get => __pbn__CheckTolerance ?? false;
            set => __pbn__CheckTolerance = value;
        }

        [ProtoMember(31, Name = @"trailingStopLoss")]
        public bool TrailingStopLoss
        {
            get => __pbn__TrailingStopLoss ?? false;
            set => __pbn__TrailingStopLoss = value;
        }

        [ProtoMember(32, Name = @"stopTriggerMethod"), System.ComponentModel.DefaultValue(ProtoOrderTriggerMethod.TRADE)]
        public ProtoOrderTriggerMethod StopTriggerMethod
        {
            // Falls back to TRADE when unset. StopLossTriggerMethod below has the same default and
            // its own separate backing field.
            get => __pbn__StopTriggerMethod ?? ProtoOrderTriggerMethod.TRADE;
            set => __pbn__StopTriggerMethod = value;
        }

        [ProtoMember(33, Name = @"stopLossTriggerMethod"), System.ComponentModel.DefaultValue(ProtoOrderTriggerMethod.TRADE)]
        public ProtoOrderTriggerMethod StopLossTriggerMethod
        {
            get => __pbn__StopLossTriggerMethod ?? ProtoOrderTriggerMethod.TRADE;
            set => __pbn__StopLossTriggerMethod = value;
        }

        [ProtoMember(34, Name = @"slippageInPoints")]
        public int SlippageInPoints
        {
            // Reads 0 when unset. It is kept apart from BaseSlippagePrice, which has its own field
            // and flag.
            get => __pbn__SlippageInPoints ?? 0;
            set => __pbn__SlippageInPoints = value;
        }

        [ProtoMember(35, Name = @"desiredOpenTimestamp")]
        public long DesiredOpenTimestamp
        {
            get => __pbn__DesiredOpenTimestamp ?? 0;
            set => __pbn__DesiredOpenTimestamp = value;
        }

        /// <summary>
        /// The list has no setter and is created with the instance, so it is never null here.
        /// Callers add to the existing list instead of replacing it. It has no assigned flag, and
        /// ListProperty in Log receives only the list itself.
        /// </summary>
        [ProtoMember(36, Name = @"additionalChannel")]
        public List<ProtoAdditionalChannel> AdditionalChannel { get; } = new();
        #endregion

        #region Methods
        /// <summary>
        /// Same lazy extension storage as the fields above: nothing is allocated unless
        /// createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// protobuf-net finds each ShouldSerializeX/ResetX pair by matching the property name.
        /// Reset sets the backing field back to null so the getter returns its default again.
        /// Renaming a property without renaming its pair breaks that match.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType.HasValue;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        public bool ShouldSerializeLimitPrice() => __pbn__LimitPrice.HasValue;
        public void ResetLimitPrice() => __pbn__LimitPrice = null;

        public bool ShouldSerializeStopPrice() => __pbn__StopPrice.HasValue;
        public void ResetStopPrice() => __pbn__StopPrice = null;

        public bool ShouldSerializeTimeInForce() => __pbn__TimeInForce.HasValue;
        public void ResetTimeInForce() => __pbn__TimeInForce = null;

        public bool ShouldSerializeExpirationTimestamp() => __pbn__ExpirationTimestamp.HasValue;
        public void ResetExpirationTimestamp() => __pbn__ExpirationTimestamp = null;

        public bool ShouldSerializeMinVolume() => __pbn__MinVolume.HasValue;
        public void ResetMinVolume() => __pbn__MinVolume = null;

        public bool ShouldSerializeStopLoss() => __pbn__StopLoss.HasValue;
        public void ResetStopLoss() => __pbn__StopLoss = null;

        public bool ShouldSerializeTakeProfit() => __pbn__TakeProfit.HasValue;
        public void ResetTakeProfit() => __pbn__TakeProfit = null;

        /// <summary>
        /// The string fields test != null where the value fields use HasValue, but the rule is the
        /// same: any assignment, even "", marks the field as set.
        /// </summary>
        public bool ShouldSerializeComment() => __pbn__Comment != null;
        public void ResetComment() => __pbn__Comment = null;

        public bool ShouldSerializeMethod() => __pbn__Method != null;
        public void ResetMethod() => __pbn__Method = null;

        public bool ShouldSerializeBaseSlippagePrice() => __pbn__BaseSlippagePrice.HasValue;
        public void ResetBaseSlippagePrice() => __pbn__BaseSlippagePrice = null;

        public bool ShouldSerializeLabel() => __pbn__Label != null;
        public void ResetLabel() => __pbn__Label = null;

        public bool ShouldSerializeChannel() => __pbn__Channel != null;
        public void ResetChannel() => __pbn__Channel = null;

        public bool ShouldSerializePositionId() => __pbn__PositionId.HasValue;
        public void ResetPositionId() => __pbn__PositionId = null;

        public bool ShouldSerializeClientOrderId() => __pbn__ClientOrderId != null;
        public void ResetClientOrderId() => __pbn__ClientOrderId = null;

        public bool ShouldSerializeClientToken() => __pbn__ClientToken != null;
        public void ResetClientToken() => __pbn__ClientToken = null;

        public bool ShouldSerializeRelativeStopLoss() => __pbn__RelativeStopLoss.HasValue;
        public void ResetRelativeStopLoss() => __pbn__RelativeStopLoss = null;

        public bool ShouldSerializeRelativeTakeProfit() => __pbn__RelativeTakeProfit.HasValue;
        public void ResetRelativeTakeProfit() => __pbn__RelativeTakeProfit = null;

        public bool ShouldSerializeStake() => __pbn__Stake.HasValue;
        public void ResetStake() => __pbn__Stake = null;

        public bool ShouldSerializeDesiredVWAP() => __pbn__DesiredVWAP.HasValue;
        public void ResetDesiredVWAP() => __pbn__DesiredVWAP = null;

        public bool ShouldSerializeGuaranteedStopLoss() => __pbn__GuaranteedStopLoss.HasValue;
        public void ResetGuaranteedStopLoss() => __pbn__GuaranteedStopLoss = null;

        public bool ShouldSerializeCheckTolerance() => __pbn__CheckTolerance.HasValue;
        public void ResetCheckTolerance() => __pbn__CheckTolerance = null;

        public bool ShouldSerializeTrailingStopLoss() => __pbn__TrailingStopLoss.HasValue;
        public void ResetTrailingStopLoss() => __pbn__TrailingStopLoss = null;

        public bool ShouldSerializeStopTriggerMethod() => __pbn__StopTriggerMethod.HasValue;
        public void ResetStopTriggerMethod() => __pbn__StopTriggerMethod = null;

        public bool ShouldSerializeStopLossTriggerMethod() => __pbn__StopLossTriggerMethod.HasValue;
        public void ResetStopLossTriggerMethod() => __pbn__StopLossTriggerMethod = null;

        public bool ShouldSerializeSlippageInPoints() => __pbn__SlippageInPoints.HasValue;
        public void ResetSlippageInPoints() => __pbn__SlippageInPoints = null;

        public bool ShouldSerializeDesiredOpenTimestamp() => __pbn__DesiredOpenTimestamp.HasValue;
        public void ResetDesiredOpenTimestamp() => __pbn__DesiredOpenTimestamp = null;

        /// <summary>
        /// Properties are passed in alphabetical order, and each optional one is passed with its
        /// ShouldSerialize flag. The four required properties use overloads without a flag.
        /// AdditionalChannel goes through ListProperty, ClientToken through SecureProperty, and the
        /// two timestamps through TimestampProperty, so how each is rendered is left to the
        /// builder.
        /// </summary>
        public void Log(IProtoLogBuilder builder) => builder
            .ListProperty(AdditionalChannel, nameof(AdditionalChannel))
            .Property(BaseSlippagePrice, ShouldSerializeBaseSlippagePrice(), nameof(BaseSlippagePrice))
            .Property(Channel, ShouldSerializeChannel(), nameof(Channel))
            .Property(CheckTolerance, ShouldSerializeCheckTolerance(), nameof(CheckTolerance))
            .Property(ClientOrderId, ShouldSerializeClientOrderId(), nameof(ClientOrderId))
            .SecureProperty(ClientToken, ShouldSerializeClientToken(), nameof(ClientToken))
            .Property(Comment, ShouldSerializeComment(), nameof(Comment))
            .TimestampProperty(DesiredOpenTimestamp, ShouldSerializeDesiredOpenTimestamp(), nameof(DesiredOpenTimestamp))
            .Property(DesiredVWAP, ShouldSerializeDesiredVWAP(), nameof(DesiredVWAP))
            .TimestampProperty(ExpirationTimestamp, ShouldSerializeExpirationTimestamp(), nameof(ExpirationTimestamp))
            .Property(GuaranteedStopLoss, ShouldSerializeGuaranteedStopLoss(), nameof(GuaranteedStopLoss))
            .Property(Label, ShouldSerializeLabel(), nameof(Label))
            .Property(LimitPrice, ShouldSerializeLimitPrice(), nameof(LimitPrice))
            .Property(Method, ShouldSerializeMethod(), nameof(Method))
            .Property(MinVolume, ShouldSerializeMinVolume(), nameof(MinVolume))
            .Property(OrderType, nameof(OrderType))
            .Property(PositionId, ShouldSerializePositionId(), nameof(PositionId))
            .Property(RelativeStopLoss, ShouldSerializeRelativeStopLoss(), nameof(RelativeStopLoss))
            .Property(RelativeTakeProfit, ShouldSerializeRelativeTakeProfit(), nameof(RelativeTakeProfit))
            .Property(SlippageInPoints, ShouldSerializeSlippageInPoints(), nameof(SlippageInPoints))
            .Property(Stake, ShouldSerializeStake(), nameof(Stake))
            .Property(StopLoss, ShouldSerializeStopLoss(), nameof(StopLoss))
            .Property(StopLossTriggerMethod, ShouldSerializeStopLossTriggerMethod(), nameof(StopLossTriggerMethod))
            .Property(StopPrice, ShouldSerializeStopPrice(), nameof(StopPrice))
            .Property(StopTriggerMethod, ShouldSerializeStopTriggerMethod(), nameof(StopTriggerMethod))
            .Property(SymbolId, nameof(SymbolId))
            .Property(TakeProfit, ShouldSerializeTakeProfit(), nameof(TakeProfit))
            .Property(TimeInForce, ShouldSerializeTimeInForce(), nameof(TimeInForce))
            .Property(TradeSide, nameof(TradeSide))
            .Property(TrailingStopLoss, ShouldSerializeTrailingStopLoss(), nameof(TrailingStopLoss))
            .Property(Volume, nameof(Volume));
        #endregion

        /// <summary>
        /// Exposes the payload type to IHasPayloadType as a uint cast from the enum, falling back
        /// to PROTO_NEW_ORDER_REQ when unset.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
