/*
 * Describes a dealer's request to open a new order as a protocol buffers message, built from
 * protobuf-net attributes, with tags 2 to 6 required and the rest optional. Each optional member
 * keeps its value in a private nullable backing field. Its public property falls back to a default
 * when that field is null, and the paired ShouldSerialize and Reset methods report and clear
 * whether it was set, which protobuf-net consults when writing. The message reports its payload
 * type as a uint through IHasPayloadType. Log walks the members in a fixed order, passing each
 * optional member's set flag alongside its value.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
	/// <summary>
	/// With ProtoContract, protobuf-net maps only the members that carry ProtoMember, so any
	/// property added without that attribute is neither written nor read.
	/// </summary>
	[ProtoContract()]
	public class ProtoDealerNewOrderReq : IExtensible, IHasPayloadType, ILoggableProtoObject, IProtoNewOrderRequest
	{
		/// <summary>
		/// Holds fields read from the wire whose tags this contract does not declare, so they are
		/// kept across a read and re-write; it stays null until protobuf-net asks for it with
		/// createIfMissing set to true.
		/// </summary>
		private IExtension __pbn__extensionData;
		/// <summary>
		/// Delegates to protobuf-net's helper, which creates the store in the ref field on demand
		/// and otherwise returns the existing one.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		/// <summary>
		/// Tag 1 is optional: the getter reports PROTO_DEALER_NEW_ORDER_REQ when nothing was set,
		/// but the tag is written only after an explicit set, so a freshly built request identifies
		/// itself in code without sending the field.
		/// </summary>
		[ProtoMember(1, Name = @"payloadType")]
		[DefaultValue(ProtoCSPayloadType.PROTO_DEALER_NEW_ORDER_REQ)]
		public ProtoCSPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_DEALER_NEW_ORDER_REQ;
			set => __pbn__PayloadType = value;
		}

		/// <summary>
		/// Same pattern for every optional member below: ShouldSerialize is true once any value has
		/// been assigned, even one equal to the fallback, and Reset returns the member to the unset
		/// state.
		/// </summary>
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;
		private ProtoCSPayloadType? __pbn__PayloadType;

		/// <summary>
		/// Tags 2 to 6 are plain auto-properties marked IsRequired, so they have no unset state and
		/// are written whatever value they hold, including zero.
		/// </summary>
		[ProtoMember(2, Name = @"traderId", IsRequired = true)]
		public ulong TraderId { get; set; }

		[ProtoMember(3, Name = @"symbolId", IsRequired = true)]
		public long SymbolId { get; set; }

		/// <summary>
		/// The initializers make a new instance a market buy unless the caller overrides them;
		/// being required, these values are sent even when untouched.
		/// </summary>
		[ProtoMember(4, Name = @"orderType", IsRequired = true)]
		public ProtoOrderType OrderType { get; set; } = ProtoOrderType.MARKET;

		[ProtoMember(5, Name = @"tradeSide", IsRequired = true)]
		public ProtoTradeSide TradeSide { get; set; } = ProtoTradeSide.BUY;

		[ProtoMember(6, Name = @"volume", IsRequired = true)]
		public long Volume { get; set; }

		[ProtoMember(7, Name = @"limitPrice")]
		public double LimitPrice
		{
			// Example: after LimitPrice = 0 the backing field holds 0, ShouldSerializeLimitPrice
			// returns true and tag 7 is written as 0; after ResetLimitPrice the getter still
			// returns 0 but the tag is omitted, so reading the property alone cannot show whether
			// a price was given.
			get => __pbn__LimitPrice ?? default;
			set => __pbn__LimitPrice = value;
		}

		public bool ShouldSerializeLimitPrice() => __pbn__LimitPrice != null;
		public void ResetLimitPrice() => __pbn__LimitPrice = null;
		private double? __pbn__LimitPrice;

		[ProtoMember(8, Name = @"stopPrice")]
		public double StopPrice
		{
			get => __pbn__StopPrice ?? default;
			set => __pbn__StopPrice = value;
		}

		public bool ShouldSerializeStopPrice() => __pbn__StopPrice != null;
		public void ResetStopPrice() => __pbn__StopPrice = null;
		private double? __pbn__StopPrice;

		/// <summary>
		/// An unset time in force reads as GOOD_TILL_CANCEL, and the DefaultValue attribute names
		/// the same value as the getter's fallback; keep the two in step if either changes.
		/// </summary>
		[ProtoMember(9, Name = @"timeInForce")]
		[DefaultValue(ProtoTimeInForce.GOOD_TILL_CANCEL)]
		public ProtoTimeInForce TimeInForce
		{
			get => __pbn__TimeInForce ?? ProtoTimeInForce.GOOD_TILL_CANCEL;
			set => __pbn__TimeInForce = value;
		}

		public bool ShouldSerializeTimeInForce() => __pbn__TimeInForce != null;
		public void ResetTimeInForce() => __pbn__TimeInForce = null;
		private ProtoTimeInForce? __pbn__TimeInForce;

		[ProtoMember(10, Name = @"expirationTimestamp")]
		public long ExpirationTimestamp
		{
			get => __pbn__ExpirationTimestamp ?? default;
			set => __pbn__ExpirationTimestamp = value;
		}

		public bool ShouldSerializeExpirationTimestamp() => __pbn__ExpirationTimestamp != null;
		public void ResetExpirationTimestamp() => __pbn__ExpirationTimestamp = null;
		private long? __pbn__ExpirationTimestamp;

		/// <summary>
		/// Although marked Obsolete, it still carries tag 11, is serialized when set and is read by
		/// Log.
		/// </summary>
		[ProtoMember(11, Name = @"minVolume")]
		[Obsolete]
		public long MinVolume
		{
			get => __pbn__MinVolume ?? default;
			set => __pbn__MinVolume = value;
		}

		public bool ShouldSerializeMinVolume() => __pbn__MinVolume != null;
		public void ResetMinVolume() => __pbn__MinVolume = null;
		private long? __pbn__MinVolume;

		[ProtoMember(12, Name = @"stopLoss")]
		public double StopLoss
		{
			get => __pbn__StopLoss ?? default;
			set => __pbn__StopLoss = value;
		}

		public bool ShouldSerializeStopLoss() => __pbn__StopLoss != null;
		public void ResetStopLoss() => __pbn__StopLoss = null;
		private double? __pbn__StopLoss;

		[ProtoMember(13, Name = @"takeProfit")]
		public double TakeProfit
		{
			get => __pbn__TakeProfit ?? default;
			set => __pbn__TakeProfit = value;
		}

		public bool ShouldSerializeTakeProfit() => __pbn__TakeProfit != null;
		public void ResetTakeProfit() => __pbn__TakeProfit = null;
		private double? __pbn__TakeProfit;

		[ProtoMember(14, Name = @"comment")]
		[DefaultValue("")]
		public string Comment
		{
			// Assigning null stores null, so the string reads back as empty and
			// ShouldSerializeComment returns false; assigning an empty string instead marks it as
			// set, and tag 14 is then written as an empty string. The other string members behave
			// the same way.
			get => __pbn__Comment ?? "";
			set => __pbn__Comment = value;
		}

		public bool ShouldSerializeComment() => __pbn__Comment != null;
		public void ResetComment() => __pbn__Comment = null;
		private string __pbn__Comment;

		[ProtoMember(15, Name = @"method")]
		[DefaultValue("")]
		public string Method
		{
			get => __pbn__Method ?? "";
			set => __pbn__Method = value;
		}

		public bool ShouldSerializeMethod() => __pbn__Method != null;
		public void ResetMethod() => __pbn__Method = null;
		private string __pbn__Method;

		[ProtoMember(16, Name = @"baseSlippagePrice")]
		public double BaseSlippagePrice
		{
			get => __pbn__BaseSlippagePrice ?? default;
			set => __pbn__BaseSlippagePrice = value;
		}

		public bool ShouldSerializeBaseSlippagePrice() => __pbn__BaseSlippagePrice != null;
		public void ResetBaseSlippagePrice() => __pbn__BaseSlippagePrice = null;
		private double? __pbn__BaseSlippagePrice;

		[ProtoMember(18, Name = @"label")]
		[DefaultValue("")]
		public string Label
		{
			get => __pbn__Label ?? "";
			set => __pbn__Label = value;
		}

		public bool ShouldSerializeLabel() => __pbn__Label != null;
		public void ResetLabel() => __pbn__Label = null;
		private string __pbn__Label;

		[ProtoMember(19, Name = @"channel")]
		[DefaultValue("")]
		public string Channel
		{
			get => __pbn__Channel ?? "";
			set => __pbn__Channel = value;
		}

		public bool ShouldSerializeChannel() => __pbn__Channel != null;
		public void ResetChannel() => __pbn__Channel = null;
		private string __pbn__Channel;

		[ProtoMember(20, Name = @"positionId")]
		public long PositionId
		{
			get => __pbn__PositionId ?? default;
			set => __pbn__PositionId = value;
		}

		public bool ShouldSerializePositionId() => __pbn__PositionId != null;
		public void ResetPositionId() => __pbn__PositionId = null;
		private long? __pbn__PositionId;

		[ProtoMember(21, Name = @"clientOrderId")]
		[DefaultValue("")]
		public string ClientOrderId
		{
			get => __pbn__ClientOrderId ?? "";
			set => __pbn__ClientOrderId = value;
		}

		public bool ShouldSerializeClientOrderId() => __pbn__ClientOrderId != null;
		public void ResetClientOrderId() => __pbn__ClientOrderId = null;
		private string __pbn__ClientOrderId;

		[ProtoMember(22, Name = @"clientToken")]
		[DefaultValue("")]
		public string ClientToken
		{
			get => __pbn__ClientToken ?? "";
			set => __pbn__ClientToken = value;
		}

		public bool ShouldSerializeClientToken() => __pbn__ClientToken != null;
		public void ResetClientToken() => __pbn__ClientToken = null;
		private string __pbn__ClientToken;

		/// <summary>
		/// Relative distances are held as long integers, while StopLoss and TakeProfit at tags 12
		/// and 13 are doubles; the two forms are independent members, and nothing in this class
		/// stops a caller from setting both.
		/// </summary>
		[ProtoMember(23, Name = @"relativeStopLoss")]
		public long RelativeStopLoss
		{
			get => __pbn__RelativeStopLoss ?? default;
			set => __pbn__RelativeStopLoss = value;
		}

		public bool ShouldSerializeRelativeStopLoss() => __pbn__RelativeStopLoss != null;
		public void ResetRelativeStopLoss() => __pbn__RelativeStopLoss = null;
		private long? __pbn__RelativeStopLoss;

		[ProtoMember(24, Name = @"relativeTakeProfit")]
		public long RelativeTakeProfit
		{
			get => __pbn__RelativeTakeProfit ?? default;
			set => __pbn__RelativeTakeProfit = value;
		}

		public bool ShouldSerializeRelativeTakeProfit() => __pbn__RelativeTakeProfit != null;
		public void ResetRelativeTakeProfit() => __pbn__RelativeTakeProfit = null;
		private long? __pbn__RelativeTakeProfit;

		[ProtoMember(25, Name = @"stake")]
		public long Stake
		{
			get => __pbn__Stake ?? default;
			set => __pbn__Stake = value;
		}

		public bool ShouldSerializeStake() => __pbn__Stake != null;
		public void ResetStake() => __pbn__Stake = null;
		private long? __pbn__Stake;

		[ProtoMember(26, Name = @"desiredVWAP")]
		public double DesiredVWAP
		{
			get => __pbn__DesiredVWAP ?? default;
			set => __pbn__DesiredVWAP = value;
		}

		public bool ShouldSerializeDesiredVWAP() => __pbn__DesiredVWAP != null;
		public void ResetDesiredVWAP() => __pbn__DesiredVWAP = null;
		private double? __pbn__DesiredVWAP;

		/// <summary>
		/// An unset bool flag reads as false, the same as an explicit false; only
		/// ShouldSerializeGuaranteedStopLoss tells the two apart, and the same holds for the three
		/// flags that follow.
		/// </summary>
		[ProtoMember(27, Name = @"guaranteedStopLoss")]
		public bool GuaranteedStopLoss
		{
			get => __pbn__GuaranteedStopLoss ?? default;
			set => __pbn__GuaranteedStopLoss = value;
		}

		public bool ShouldSerializeGuaranteedStopLoss() => __pbn__GuaranteedStopLoss != null;
		public void ResetGuaranteedStopLoss() => __pbn__GuaranteedStopLoss = null;
		private bool? __pbn__GuaranteedStopLoss;

		[ProtoMember(28, Name = @"checkTolerance")]
		public bool CheckTolerance
		{
			get => __pbn__CheckTolerance ?? default;
			set => __pbn__CheckTolerance = value;
		}

		public bool ShouldSerializeCheckTolerance() => __pbn__CheckTolerance != null;
		public void ResetCheckTolerance() => __pbn__CheckTolerance = null;
		private bool? __pbn__CheckTolerance;

		[ProtoMember(29, Name = @"ignoreValidation")]
		public bool IgnoreValidation
		{
			get => __pbn__IgnoreValidation ?? default;
			set => __pbn__IgnoreValidation = value;
		}

		public bool ShouldSerializeIgnoreValidation() => __pbn__IgnoreValidation != null;
		public void ResetIgnoreValidation() => __pbn__IgnoreValidation = null;
		private bool? __pbn__IgnoreValidation;

		[ProtoMember(30, Name = @"trailingStopLoss")]
		public bool TrailingStopLoss
		{
			get => __pbn__TrailingStopLoss ?? default;
			set => __pbn__TrailingStopLoss = value;
		}

		public bool ShouldSerializeTrailingStopLoss() => __pbn__TrailingStopLoss != null;
		public void ResetTrailingStopLoss() => __pbn__TrailingStopLoss = null;
		private bool? __pbn__TrailingStopLoss;

		/// <summary>
		/// The two trigger methods are separate members with the same TRADE fallback, so setting
		/// one leaves the other unset and unsent.
		/// </summary>
		[ProtoMember(31, Name = @"stopTriggerMethod")]
		[DefaultValue(ProtoOrderTriggerMethod.TRADE)]
		public ProtoOrderTriggerMethod StopTriggerMethod
		{
			get => __pbn__StopTriggerMethod ?? ProtoOrderTriggerMethod.TRADE;
			set => __pbn__StopTriggerMethod = value;
		}

		public bool ShouldSerializeStopTriggerMethod() => __pbn__StopTriggerMethod != null;
		public void ResetStopTriggerMethod() => __pbn__StopTriggerMethod = null;
		private ProtoOrderTriggerMethod? __pbn__StopTriggerMethod;

		[ProtoMember(32, Name = @"stopLossTriggerMethod")]
		[DefaultValue(ProtoOrderTriggerMethod.TRADE)]
		public ProtoOrderTriggerMethod StopLossTriggerMethod
		{
			get => __pbn__StopLossTriggerMethod ?? ProtoOrderTriggerMethod.TRADE;
			set => __pbn__StopLossTriggerMethod = value;
		}

		public bool ShouldSerializeStopLossTriggerMethod() => __pbn__StopLossTriggerMethod != null;
		public void ResetStopLossTriggerMethod() => __pbn__StopLossTriggerMethod = null;
		private ProtoOrderTriggerMethod? __pbn__StopLossTriggerMethod;

		/// <summary>
		/// Unset reads as 0, the same as an explicit zero; only ShouldSerializeSlippageInPoints
		/// tells them apart.
		/// </summary>
		[ProtoMember(33, Name = @"slippageInPoints")]
		public int SlippageInPoints
		{
			get => __pbn__SlippageInPoints ?? default;
			set => __pbn__SlippageInPoints = value;
		}

		public bool ShouldSerializeSlippageInPoints() => __pbn__SlippageInPoints != null;
		public void ResetSlippageInPoints() => __pbn__SlippageInPoints = null;
		private int? __pbn__SlippageInPoints;

		/// <summary>
		/// Stored and sent as a plain long; only Log treats it as a timestamp, through
		/// TimestampProperty.
		/// </summary>
		[ProtoMember(34, Name = @"desiredOpenTimestamp")]
		public long DesiredOpenTimestamp
		{
			get => __pbn__DesiredOpenTimestamp ?? default;
			set => __pbn__DesiredOpenTimestamp = value;
		}

		public bool ShouldSerializeDesiredOpenTimestamp() => __pbn__DesiredOpenTimestamp != null;
		public void ResetDesiredOpenTimestamp() => __pbn__DesiredOpenTimestamp = null;
		private long? __pbn__DesiredOpenTimestamp;

		/// <summary>
		/// Explicit implementation used for payload dispatch. The checked conversion throws
		/// OverflowException instead of wrapping when PayloadType's numeric value does not fit in a
		/// uint. When the payload type is unset, it yields the numeric value of
		/// PROTO_DEALER_NEW_ORDER_REQ.
		/// </summary>
		uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

		/// <summary>
		/// Writes every member to the supplied builder in this fixed order, which differs from tag
		/// order. Required members are passed by value only. Optional ones also pass their
		/// ShouldSerialize result, so for an unset member the builder receives the getter's
		/// fallback together with a false flag.
		/// </summary>
		public void Log(IProtoLogBuilder protoLogger)
		{
			// Each call passes on whatever the previous Property call returned, so the chain
			// depends on every call returning the builder. DesiredOpenTimestamp is the only member
			// sent through TimestampProperty.
			protoLogger.Property(PositionId, ShouldSerializePositionId(), "PositionId")
				.Property(OrderType, "OrderType")
				.Property(Volume, "Volume")
				.Property(Stake, ShouldSerializeStake(), "Stake")
				.Property(SymbolId, "SymbolId")
				.Property(TradeSide, "TradeSide")
				.Property(StopLoss, ShouldSerializeStopLoss(), "StopLoss")
				.Property(TakeProfit, ShouldSerializeTakeProfit(), "TakeProfit")
				.Property(BaseSlippagePrice, ShouldSerializeBaseSlippagePrice(), "BaseSlippagePrice")
				.Property(Comment, ShouldSerializeComment(), "Comment")
				.Property(Channel, ShouldSerializeChannel(), "Channel")
				.Property(ExpirationTimestamp, ShouldSerializeExpirationTimestamp(), "ExpirationTimestamp")
				.Property(Method, ShouldSerializeMethod(), "Method")
				.Property(LimitPrice, ShouldSerializeLimitPrice(), "LimitPrice")
				.Property(StopPrice, ShouldSerializeStopPrice(), "StopPrice")
				.Property(MinVolume, ShouldSerializeMinVolume(), "MinVolume")
				.Property(Label, ShouldSerializeLabel(), "Label")
				.Property(TimeInForce, ShouldSerializeTimeInForce(), "TimeInForce")
				.Property(ClientOrderId, ShouldSerializeClientOrderId(), "ClientOrderId")
				.Property(RelativeStopLoss, ShouldSerializeRelativeStopLoss(), "RelativeStopLoss")
				.Property(RelativeTakeProfit, ShouldSerializeRelativeTakeProfit(), "RelativeTakeProfit")
				.Property(CheckTolerance, ShouldSerializeCheckTolerance(), "CheckTolerance")
				.Property(ClientToken, ShouldSerializeClientToken(), "ClientToken")
				.Property(DesiredVWAP, ShouldSerializeDesiredVWAP(), "DesiredVWAP")
				.Property(GuaranteedStopLoss, ShouldSerializeGuaranteedStopLoss(), "GuaranteedStopLoss")
				.Property(TraderId, "TraderId")
				.Property(IgnoreValidation, ShouldSerializeIgnoreValidation(), "IgnoreValidation")
				.Property(TrailingStopLoss, ShouldSerializeTrailingStopLoss(), "TrailingStopLoss")
				.Property(StopTriggerMethod, ShouldSerializeStopTriggerMethod(), "StopTriggerMethod")
				.Property(StopLossTriggerMethod, ShouldSerializeStopLossTriggerMethod(), "StopLossTriggerMethod")
				.TimestampProperty(DesiredOpenTimestamp, ShouldSerializeDesiredOpenTimestamp(), "DesiredOpenTimestamp")
				.Property(SlippageInPoints, ShouldSerializeSlippageInPoints(), "SlippageInPoints")
				;
		}
	}
}
