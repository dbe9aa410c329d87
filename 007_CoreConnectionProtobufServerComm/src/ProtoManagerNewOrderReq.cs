/*
 * Defines the protobuf-net contract for a new-order request message, covering price, protection,
 * timing, identification and mirroring fields. Required fields are plain auto-properties that are
 * written on every serialization. Optional fields keep a nullable or null-able backing field, so
 * "never set" stays distinct from "set to the default value". Each optional property has a
 * ShouldSerializeX method, which protobuf-net checks before writing the field, and a ResetX method
 * that returns the field to the unset state. Log passes the fields and their presence flags to an
 * IProtoLogBuilder, and IHasPayloadType exposes the message kind as an unsigned number.
 */
using System;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// protobuf-net identifies fields on the wire by the ProtoMember tag numbers, not by property
    /// names or order, so an existing number must not be renumbered or reused for a different
    /// field.
    /// </summary>
    [ProtoContract]
    public class ProtoManagerNewOrderReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        /// <summary>
        /// Holds fields that arrive on the wire with tags this class does not declare, so they
        /// survive a read-then-write round trip instead of being dropped.
        /// </summary>
        private IExtension __pbn__extensionData;

        /// <summary>
        /// Each nullable backing field below uses null to mean "absent from the message"; the
        /// public getters substitute a default, so presence can only be read through the matching
        /// ShouldSerialize method.
        /// </summary>
        private ProtoCSPayloadType? __pbn__PayloadType;

        private double? __pbn__LimitPrice;

        private double? __pbn__StopPrice;

        private ProtoTimeInForce? __pbn__TimeInForce;

        private long? __pbn__ExpirationTimestamp;

        private long? __pbn__MinVolume;

        private double? __pbn__StopLoss;

        private double? __pbn__TakeProfit;

        /// <summary>
        /// String backing fields use null, not the empty string, as the absent marker; the getters
        /// turn null into "" so callers never receive null.
        /// </summary>
        private string __pbn__Comment;

        private string __pbn__Method;

        private double? __pbn__BaseSlippagePrice;

        private string __pbn__Label;

        private string __pbn__Channel;

        private long? __pbn__PositionId;

        private string __pbn__ClientOrderId;

        private string __pbn__ClientToken;

        private long? __pbn__RelativeStopLoss;

        private long? __pbn__RelativeTakeProfit;

        private int? __pbn__MirroringCommissionRate;

        private bool? __pbn__InnerMirroringFee;

        private bool? __pbn__TrailingStopLoss;

        private ProtoOrderTriggerMethod? __pbn__StopTriggerMethod;

        private ProtoOrderTriggerMethod? __pbn__StopLossTriggerMethod;

        private int? __pbn__SlippageInPoints;

        private long? __pbn__DesiredOpenTimestamp;

        /// <summary>
        /// Delegates to protobuf-net's helper, which stores the extension object in the field
        /// passed by ref and creates it only when createIfMissing asks for it.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        /// <summary>
        /// The getter falls back to PROTO_MANAGER_NEW_ORDER_REQ while unset, and
        /// ShouldSerializePayloadType keeps the field off the wire until a value is assigned, even
        /// if that value equals the default.
        /// </summary>
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_MANAGER_NEW_ORDER_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get
            {
                ProtoCSPayloadType? num = __pbn__PayloadType;
                if (!num.HasValue)
                {
                    return ProtoCSPayloadType.PROTO_MANAGER_NEW_ORDER_REQ;
                }
                return num.GetValueOrDefault();
            }
            set
            {
                __pbn__PayloadType = value;
            }
        }

        /// <summary>
        /// Returns true once the setter has run, either from caller code or from the deserializer
        /// reading tag 1; ResetPayloadType clears it again.
        /// </summary>
        public bool ShouldSerializePayloadType()
        {
            return __pbn__PayloadType.HasValue;
        }

        public void ResetPayloadType()
        {
            __pbn__PayloadType = null;
        }

        /// <summary>
        /// Because IsRequired is set, this field is written even when it is zero, and there is no
        /// presence tracking, so Log uses the overload without a flag.
        /// </summary>
        [ProtoMember(2, Name = "traderId", IsRequired = true)]
        public ulong TraderId { get; set; }

        [ProtoMember(3, Name = "symbolId", IsRequired = true)]
        public long SymbolId { get; set; }

        /// <summary>
        /// The initializer makes a fresh instance a MARKET order; since the field is required, that
        /// value is always sent unless replaced.
        /// </summary>
        [ProtoMember(4, Name = "orderType", IsRequired = true)]
        public ProtoOrderType OrderType { get; set; } = ProtoOrderType.MARKET;


        /// <summary>
        /// A fresh instance defaults to BUY, and this side is always serialized.
        /// </summary>
        [ProtoMember(5, Name = "tradeSide", IsRequired = true)]
        public ProtoTradeSide TradeSide { get; set; } = ProtoTradeSide.BUY;


        [ProtoMember(6, Name = "volume", IsRequired = true)]
        public long Volume { get; set; }

        /// <summary>
        /// While unset the getter returns 0.0. For example, a new instance reports LimitPrice 0 and
        /// ShouldSerializeLimitPrice false; after LimitPrice = 0 the getter still returns 0, but
        /// the flag is true and tag 7 is emitted.
        /// </summary>
        [ProtoMember(7, Name = "limitPrice")]
        public double LimitPrice
        {
            get
            {
                return __pbn__LimitPrice.GetValueOrDefault();
            }
            set
            {
                __pbn__LimitPrice = value;
            }
        }

        /// <summary>
        /// Named by protobuf-net's ShouldSerialize convention, so the serializer calls it
        /// automatically; the same pattern repeats for every optional property below.
        /// </summary>
        public bool ShouldSerializeLimitPrice()
        {
            return __pbn__LimitPrice.HasValue;
        }

        /// <summary>
        /// Clears the value back to null so it is no longer serialized, which is not the same as
        /// assigning 0.
        /// </summary>
        public void ResetLimitPrice()
        {
            __pbn__LimitPrice = null;
        }

        [ProtoMember(8, Name = "stopPrice")]
        public double StopPrice
        {
            get
            {
                return __pbn__StopPrice.GetValueOrDefault();
            }
            set
            {
                __pbn__StopPrice = value;
            }
        }

        public bool ShouldSerializeStopPrice()
        {
            return __pbn__StopPrice.HasValue;
        }

        public void ResetStopPrice()
        {
            __pbn__StopPrice = null;
        }

        /// <summary>
        /// While unset the getter reports GOOD_TILL_CANCEL, but nothing is written for tag 9 until
        /// a value is assigned.
        /// </summary>
        [ProtoMember(9, Name = "timeInForce")]
        [DefaultValue(ProtoTimeInForce.GOOD_TILL_CANCEL)]
        public ProtoTimeInForce TimeInForce
        {
            get
            {
                ProtoTimeInForce? num = __pbn__TimeInForce;
                if (!num.HasValue)
                {
                    return ProtoTimeInForce.GOOD_TILL_CANCEL;
                }
                return num.GetValueOrDefault();
            }
            set
            {
                __pbn__TimeInForce = value;
            }
        }

        public bool ShouldSerializeTimeInForce()
        {
            return __pbn__TimeInForce.HasValue;
        }

        public void ResetTimeInForce()
        {
            __pbn__TimeInForce = null;
        }

        /// <summary>
        /// Reads 0 while unset; Log sends this value through TimestampProperty rather than the
        /// plain numeric overload.
        /// </summary>
        [ProtoMember(10, Name = "expirationTimestamp")]
        public long ExpirationTimestamp
        {
            get
            {
                return __pbn__ExpirationTimestamp.GetValueOrDefault();
            }
            set
            {
                __pbn__ExpirationTimestamp = value;
            }
        }

        public bool ShouldSerializeExpirationTimestamp()
        {
            return __pbn__ExpirationTimestamp.HasValue;
        }

        public void ResetExpirationTimestamp()
        {
            __pbn__ExpirationTimestamp = null;
        }

        /// <summary>
        /// The Obsolete attribute only produces compiler warnings for code that uses the property;
        /// the field is still read and written as tag 11 and still logged.
        /// </summary>
        [ProtoMember(11, Name = "minVolume")]
        [Obsolete]
        public long MinVolume
        {
            get
            {
                return __pbn__MinVolume.GetValueOrDefault();
            }
            set
            {
                __pbn__MinVolume = value;
            }
        }

        public bool ShouldSerializeMinVolume()
        {
            return __pbn__MinVolume.HasValue;
        }

        public void ResetMinVolume()
        {
            __pbn__MinVolume = null;
        }

        /// <summary>
        /// Reads 0.0 when absent, so a stop loss of exactly zero can only be told apart from "none"
        /// through ShouldSerializeStopLoss.
        /// </summary>
        [ProtoMember(12, Name = "stopLoss")]
        public double StopLoss
        {
            get
            {
                return __pbn__StopLoss.GetValueOrDefault();
            }
            set
            {
                __pbn__StopLoss = value;
            }
        }

        public bool ShouldSerializeStopLoss()
        {
            return __pbn__StopLoss.HasValue;
        }

        public void ResetStopLoss()
        {
            __pbn__StopLoss = null;
        }

        [ProtoMember(13, Name = "takeProfit")]
        public double TakeProfit
        {
            get
            {
                return __pbn__TakeProfit.GetValueOrDefault();
            }
            set
            {
                __pbn__TakeProfit = value;
            }
        }

        public bool ShouldSerializeTakeProfit()
        {
            return __pbn__TakeProfit.HasValue;
        }

        public void ResetTakeProfit()
        {
            __pbn__TakeProfit = null;
        }

        /// <summary>
        /// Assigning null through the setter has the same effect as ResetComment. Assigning ""
        /// marks the field present: the getter still returns "", but ShouldSerializeComment becomes
        /// true and an empty string is written under tag 16.
        /// </summary>
        [ProtoMember(16, Name = "comment")]
        [DefaultValue("")]
        public string Comment
        {
            get
            {
                return __pbn__Comment ?? "";
            }
            set
            {
                __pbn__Comment = value;
            }
        }

        public bool ShouldSerializeComment()
        {
            return __pbn__Comment != null;
        }

        public void ResetComment()
        {
            __pbn__Comment = null;
        }

        /// <summary>
        /// Follows the same null-versus-empty rule as Comment: reading "" does not show whether the
        /// field was sent.
        /// </summary>
        [ProtoMember(17, Name = "method")]
        [DefaultValue("")]
        public string Method
        {
            get
            {
                return __pbn__Method ?? "";
            }
            set
            {
                __pbn__Method = value;
            }
        }

        public bool ShouldSerializeMethod()
        {
            return __pbn__Method != null;
        }

        public void ResetMethod()
        {
            __pbn__Method = null;
        }

        /// <summary>
        /// Reads 0.0 when unset; presence is tracked separately through
        /// ShouldSerializeBaseSlippagePrice.
        /// </summary>
        [ProtoMember(19, Name = "baseSlippagePrice")]
        public double BaseSlippagePrice
        {
            get
            {
                return __pbn__BaseSlippagePrice.GetValueOrDefault();
            }
            set
            {
                __pbn__BaseSlippagePrice = value;
            }
        }

        public bool ShouldSerializeBaseSlippagePrice()
        {
            return __pbn__BaseSlippagePrice.HasValue;
        }

        public void ResetBaseSlippagePrice()
        {
            __pbn__BaseSlippagePrice = null;
        }

        [ProtoMember(21, Name = "label")]
        [DefaultValue("")]
        public string Label
        {
            get
            {
                return __pbn__Label ?? "";
            }
            set
            {
                __pbn__Label = value;
            }
        }

        public bool ShouldSerializeLabel()
        {
            return __pbn__Label != null;
        }

        public void ResetLabel()
        {
            __pbn__Label = null;
        }

        [ProtoMember(22, Name = "channel")]
        [DefaultValue("")]
        public string Channel
        {
            get
            {
                return __pbn__Channel ?? "";
            }
            set
            {
                __pbn__Channel = value;
            }
        }

        public bool ShouldSerializeChannel()
        {
            return __pbn__Channel != null;
        }

        public void ResetChannel()
        {
            __pbn__Channel = null;
        }

        /// <summary>
        /// Reads 0 when unset, so code that treats 0 as "no position" should check
        /// ShouldSerializePositionId instead of comparing the value.
        /// </summary>
        [ProtoMember(23, Name = "positionId")]
        public long PositionId
        {
            get
            {
                return __pbn__PositionId.GetValueOrDefault();
            }
            set
            {
                __pbn__PositionId = value;
            }
        }

        public bool ShouldSerializePositionId()
        {
            return __pbn__PositionId.HasValue;
        }

        public void ResetPositionId()
        {
            __pbn__PositionId = null;
        }

        [ProtoMember(24, Name = "clientOrderId")]
        [DefaultValue("")]
        public string ClientOrderId
        {
            get
            {
                return __pbn__ClientOrderId ?? "";
            }
            set
            {
                __pbn__ClientOrderId = value;
            }
        }

        public bool ShouldSerializeClientOrderId()
        {
            return __pbn__ClientOrderId != null;
        }

        public void ResetClientOrderId()
        {
            __pbn__ClientOrderId = null;
        }

        /// <summary>
        /// This is the only field that Log passes through SecureProperty instead of Property.
        /// </summary>
        [ProtoMember(25, Name = "clientToken")]
        [DefaultValue("")]
        public string ClientToken
        {
            get
            {
                return __pbn__ClientToken ?? "";
            }
            set
            {
                __pbn__ClientToken = value;
            }
        }

        public bool ShouldSerializeClientToken()
        {
            return __pbn__ClientToken != null;
        }

        public void ResetClientToken()
        {
            __pbn__ClientToken = null;
        }

        /// <summary>
        /// These relative distances are integers, unlike the absolute StopLoss and TakeProfit
        /// prices, which are doubles; each pair is tracked and serialized independently of the
        /// other.
        /// </summary>
        [ProtoMember(26, Name = "relativeStopLoss")]
        public long RelativeStopLoss
        {
            get
            {
                return __pbn__RelativeStopLoss.GetValueOrDefault();
            }
            set
            {
                __pbn__RelativeStopLoss = value;
            }
        }

        public bool ShouldSerializeRelativeStopLoss()
        {
            return __pbn__RelativeStopLoss.HasValue;
        }

        public void ResetRelativeStopLoss()
        {
            __pbn__RelativeStopLoss = null;
        }

        [ProtoMember(27, Name = "relativeTakeProfit")]
        public long RelativeTakeProfit
        {
            get
            {
                return __pbn__RelativeTakeProfit.GetValueOrDefault();
            }
            set
            {
                __pbn__RelativeTakeProfit = value;
            }
        }

        public bool ShouldSerializeRelativeTakeProfit()
        {
            return __pbn__RelativeTakeProfit.HasValue;
        }

        public void ResetRelativeTakeProfit()
        {
            __pbn__RelativeTakeProfit = null;
        }

        /// <summary>
        /// Reads 0 when unset; an explicitly assigned 0 is still sent, because presence is taken
        /// from the nullable field and not from the value.
        /// </summary>
        [ProtoMember(28, Name = "mirroringCommissionRate")]
        public int MirroringCommissionRate
        {
            get
            {
                return __pbn__MirroringCommissionRate.GetValueOrDefault();
            }
            set
            {
                __pbn__MirroringCommissionRate = value;
            }
        }

        public bool ShouldSerializeMirroringCommissionRate()
        {
            return __pbn__MirroringCommissionRate.HasValue;
        }

        public void ResetMirroringCommissionRate()
        {
            __pbn__MirroringCommissionRate = null;
        }

        /// <summary>
        /// Reads false when unset, and an explicit false is serialized, so false and "absent" look
        /// the same through the getter but differ on the wire.
        /// </summary>
        [ProtoMember(29, Name = "innerMirroringFee")]
        public bool InnerMirroringFee
        {
            get
            {
                return __pbn__InnerMirroringFee.GetValueOrDefault();
            }
            set
            {
                __pbn__InnerMirroringFee = value;
            }
        }

        public bool ShouldSerializeInnerMirroringFee()
        {
            return __pbn__InnerMirroringFee.HasValue;
        }

        public void ResetInnerMirroringFee()
        {
            __pbn__InnerMirroringFee = null;
        }

        /// <summary>
        /// Uses the same tri-state handling as InnerMirroringFee: null, false or true, with null
        /// read back as false.
        /// </summary>
        [ProtoMember(30, Name = "trailingStopLoss")]
        public bool TrailingStopLoss
        {
            get
            {
                return __pbn__TrailingStopLoss.GetValueOrDefault();
            }
            set
            {
                __pbn__TrailingStopLoss = value;
            }
        }

        public bool ShouldSerializeTrailingStopLoss()
        {
            return __pbn__TrailingStopLoss.HasValue;
        }

        public void ResetTrailingStopLoss()
        {
            __pbn__TrailingStopLoss = null;
        }

        /// <summary>
        /// While unset the getter reports TRADE, and tag 31 stays off the wire until a value is
        /// assigned.
        /// </summary>
        [ProtoMember(31, Name = "stopTriggerMethod")]
        [DefaultValue(ProtoOrderTriggerMethod.TRADE)]
        public ProtoOrderTriggerMethod StopTriggerMethod
        {
            get
            {
                ProtoOrderTriggerMethod? num = __pbn__StopTriggerMethod;
                if (!num.HasValue)
                {
                    return ProtoOrderTriggerMethod.TRADE;
                }
                return num.GetValueOrDefault();
            }
            set
            {
                __pbn__StopTriggerMethod = value;
            }
        }

        public bool ShouldSerializeStopTriggerMethod()
        {
            return __pbn__StopTriggerMethod.HasValue;
        }

        public void ResetStopTriggerMethod()
        {
            __pbn__StopTriggerMethod = null;
        }

        /// <summary>
        /// Has its own backing field and presence flag, separate from StopTriggerMethod, so setting
        /// one never affects the other.
        /// </summary>
        [ProtoMember(32, Name = "stopLossTriggerMethod")]
        [DefaultValue(ProtoOrderTriggerMethod.TRADE)]
        public ProtoOrderTriggerMethod StopLossTriggerMethod
        {
            get
            {
                ProtoOrderTriggerMethod? num = __pbn__StopLossTriggerMethod;
                if (!num.HasValue)
                {
                    return ProtoOrderTriggerMethod.TRADE;
                }
                return num.GetValueOrDefault();
            }
            set
            {
                __pbn__StopLossTriggerMethod = value;
            }
        }

        public bool ShouldSerializeStopLossTriggerMethod()
        {
            return __pbn__StopLossTriggerMethod.HasValue;
        }

        public void ResetStopLossTriggerMethod()
        {
            __pbn__StopLossTriggerMethod = null;
        }

        /// <summary>
        /// An int, unlike the double BaseSlippagePrice; each carries its own presence flag.
        /// </summary>
        [ProtoMember(33, Name = "slippageInPoints")]
        public int SlippageInPoints
        {
            get
            {
                return __pbn__SlippageInPoints.GetValueOrDefault();
            }
            set
            {
                __pbn__SlippageInPoints = value;
            }
        }

        public bool ShouldSerializeSlippageInPoints()
        {
            return __pbn__SlippageInPoints.HasValue;
        }

        public void ResetSlippageInPoints()
        {
            __pbn__SlippageInPoints = null;
        }

        /// <summary>
        /// Reads 0 when unset and is logged through TimestampProperty, like ExpirationTimestamp.
        /// </summary>
        [ProtoMember(34, Name = "desiredOpenTimestamp")]
        public long DesiredOpenTimestamp
        {
            get
            {
                return __pbn__DesiredOpenTimestamp.GetValueOrDefault();
            }
            set
            {
                __pbn__DesiredOpenTimestamp = value;
            }
        }

        public bool ShouldSerializeDesiredOpenTimestamp()
        {
            return __pbn__DesiredOpenTimestamp.HasValue;
        }

        public void ResetDesiredOpenTimestamp()
        {
            __pbn__DesiredOpenTimestamp = null;
        }
        
        /// <summary>
        /// Passes each property to the builder in alphabetical order. Required fields use the
        /// overload without a presence flag, and optional fields pass their ShouldSerialize result
        /// so the builder can tell an unset field from one set to its default. PayloadType is not
        /// passed. A newly added property has to be listed here by hand, or it will not appear in
        /// the log.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(BaseSlippagePrice, ShouldSerializeBaseSlippagePrice(), "BaseSlippagePrice")
                .Property(Channel, ShouldSerializeChannel(), "Channel")
                .Property(ClientOrderId, ShouldSerializeClientOrderId(), "ClientOrderId")
                .SecureProperty(ClientToken, ShouldSerializeClientToken(), "ClientToken")
                .Property(Comment, ShouldSerializeComment(), "Comment")
                .TimestampProperty(DesiredOpenTimestamp, ShouldSerializeDesiredOpenTimestamp(), "DesiredOpenTimestamp")
                .TimestampProperty(ExpirationTimestamp, ShouldSerializeExpirationTimestamp(), "ExpirationTimestamp")
                .Property(InnerMirroringFee, ShouldSerializeInnerMirroringFee(), "InnerMirroringFee")
                .Property(Label, ShouldSerializeLabel(), "Label")
                .Property(LimitPrice, ShouldSerializeLimitPrice(), "LimitPrice")
                .Property(Method, ShouldSerializeMethod(), "Method")
                .Property(MinVolume, ShouldSerializeMinVolume(), "MinVolume")
                .Property(MirroringCommissionRate, ShouldSerializeMirroringCommissionRate(), "MirroringCommissionRate")
                .Property(OrderType, "OrderType")
                .Property(PositionId, ShouldSerializePositionId(), "PositionId")
                .Property(RelativeStopLoss, ShouldSerializeRelativeStopLoss(), "RelativeStopLoss")
                .Property(RelativeTakeProfit, ShouldSerializeRelativeTakeProfit(), "RelativeTakeProfit")
                .Property(SlippageInPoints, ShouldSerializeSlippageInPoints(), "SlippageInPoints")
                .Property(StopLoss, ShouldSerializeStopLoss(), "StopLoss")
                .Property(StopLossTriggerMethod, ShouldSerializeStopLossTriggerMethod(), "StopLossTriggerMethod")
                .Property(StopPrice, ShouldSerializeStopPrice(), "StopPrice")
                .Property(StopTriggerMethod, ShouldSerializeStopTriggerMethod(), "StopTriggerMethod")
                .Property(SymbolId, "SymbolId")
                .Property(TakeProfit, ShouldSerializeTakeProfit(), "TakeProfit")
                .Property(TimeInForce, ShouldSerializeTimeInForce(), "TimeInForce")
                .Property(TraderId, "TraderId")
                .Property(TradeSide, "TradeSide")
                .Property(TrailingStopLoss, ShouldSerializeTrailingStopLoss(), "TrailingStopLoss")
                .Property(Volume, "Volume");
        }

        /// <summary>
        /// The checked cast throws OverflowException instead of wrapping. An enum value of 5
        /// becomes 5u, but a negative value such as -1 throws rather than turning into 4294967295.
        /// </summary>
        uint IHasPayloadType.PayloadType
        {
            get { return checked((uint) PayloadType); }
        }
    }
}
