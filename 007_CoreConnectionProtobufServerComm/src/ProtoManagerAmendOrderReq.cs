using System;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

// Warning: This entire file is generated. Do not edit.
namespace Core.Connection.Protobuf.Server.Common
{
    [global::ProtoBuf.ProtoContract()]
    public class ProtoManagerAmendOrderReq : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
    {
    
		private global::ProtoBuf.IExtension __pbn__extensionData;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		private ProtoCSPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_MANAGER_AMEND_ORDER_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_MANAGER_AMEND_ORDER_REQ;
            set => __pbn__PayloadType = value;
        }

		/// <summary>
		/// Gets a value indicating whether the value for PayloadType has been set.
		/// </summary>
		/// <returns>true if the value has been set; otherwise, false.</returns>
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		
		/// <summary>
		/// Sets the value for PayloadType back to the default.
		/// </summary>
		public void ResetPayloadType() => __pbn__PayloadType = null;

        [global::ProtoBuf.ProtoMember(2, Name = @"traderId", IsRequired = true)]
        public ulong TraderId { get; set; }
        [global::ProtoBuf.ProtoMember(3, Name = @"orderId", IsRequired = true)]
        public long OrderId { get; set; }

		private ProtoTimeInForce? __pbn__TimeInForce;
        [global::ProtoBuf.ProtoMember(4, Name = @"timeInForce")]
        [global::System.ComponentModel.DefaultValue(ProtoTimeInForce.GOOD_TILL_CANCEL)]
        public ProtoTimeInForce TimeInForce
        {
            get => __pbn__TimeInForce ?? ProtoTimeInForce.GOOD_TILL_CANCEL;
            set => __pbn__TimeInForce = value;
        }

		/// <summary>
		/// Gets a value indicating whether the value for TimeInForce has been set.
		/// </summary>
		/// <returns>true if the value has been set; otherwise, false.</returns>
		public bool ShouldSerializeTimeInForce() => __pbn__TimeInForce != null;
		
		/// <summary>
		/// Sets the value for TimeInForce back to the default.
		/// </summary>
		public void ResetTimeInForce() => __pbn__TimeInForce = null;

		private double? __pbn__LimitPrice;
        [global::ProtoBuf.ProtoMember(5, Name = @"limitPrice")]
        public double LimitPrice
        {
            get => __pbn__LimitPrice ?? default;
            set => __pbn__LimitPrice = value;
        }

		/// <summary>
		/// Gets a value indicating whether the value for LimitPrice has been set.
		/// </summary>
		/// <returns>true if the value has been set; otherwise, false.</returns>
		public bool ShouldSerializeLimitPrice() => __pbn__LimitPrice != null;
		
		/// <summary>
		/// Sets the value for LimitPrice back to the default.
		/// </summary>
		public void ResetLimitPrice() => __pbn__LimitPrice = null;

		private double? __pbn__StopPrice;
        [global::ProtoBuf.ProtoMember(6, Name = @"stopPrice")]
        public double StopPrice
        {
            get => __pbn__StopPrice ?? default;
            set => __pbn__StopPrice = value;
        }

		/// <summary>
		/// Gets a value indicating whether the value for StopPrice has been set.
		/// </summary>
		/// <returns>true if the value has been set; otherwise, false.</returns>
		public bool ShouldSerializeStopPrice() => __pbn__StopPrice != null;
		
		/// <summary>
		/// Sets the value for StopPrice back to the default.
		/// </summary>
		public void ResetStopPrice() => __pbn__StopPrice = null;

		private long? __pbn__ExpirationTimestamp;
        [global::ProtoBuf.ProtoMember(7, Name = @"expirationTimestamp")]
        public long ExpirationTimestamp
        {
            get => __pbn__ExpirationTimestamp ?? default;
            set => __pbn__ExpirationTimestamp = value;
        }

		/// <summary>
		/// Gets a value indicating whether the value for ExpirationTimestamp has been set.
		/// </summary>
		/// <returns>true if the value has been set; otherwise, false.</returns>
		public bool ShouldSerializeExpirationTimestamp() => __pbn__ExpirationTimestamp != null;
		
		/// <summary>
		/// Sets the value for ExpirationTimestamp back to the default.
		/// </summary>
		public void ResetExpirationTimestamp() => __pbn__ExpirationTimestamp = null;

		private long? __pbn__MinVolume;
        [global::System.ObsoleteAttribute]
        [global::ProtoBuf.ProtoMember(8, Name = @"minVolume")]
        public long MinVolume
        {
            get => __pbn__MinVolume ?? default;
            set => __pbn__MinVolume = value;
        }

		/// <summary>
		/// Gets a value indicating whether the value for MinVolume has been set.
		/// </summary>
		/// <returns>true if the value has been set; otherwise, false.</returns>
		public bool ShouldSerializeMinVolume() => __pbn__MinVolume != null;
		
		/// <summary>
		/// Sets the value for MinVolume back to the default.
		/// </summary>
		public void ResetMinVolume() => __pbn__MinVolume = null;

		private double? __pbn__StopLoss;
        [global::ProtoBuf.ProtoMember(9, Name = @"stopLoss")]
        public double StopLoss
        {
            get => __pbn__StopLoss ?? default;
            set => __pbn__StopLoss = value;
        }

		/// <summary>
		/// Gets a value indicating whether the value for StopLoss has been set.
		/// </summary>
		/// <returns>true if the value has been set; otherwise, false.</returns>
		public bool ShouldSerializeStopLoss() => __pbn__StopLoss != null;
		
		/// <summary>
		/// Sets the value for StopLoss back to the default.
		/// </summary>
		public void ResetStopLoss() => __pbn__StopLoss = null;

		private double? __pbn__TakeProfit;
        [global::ProtoBuf.ProtoMember(10, Name = @"takeProfit")]
        public double TakeProfit
        {
            get => __pbn__TakeProfit ?? default;
            set => __pbn__TakeProfit = value;
        }

		/// <summary>
		/// Gets a value indicating whether the value for TakeProfit has been set.
		/// </summary>
		/// <returns>true if the value has been set; otherwise, false.</returns>
		public bool ShouldSerializeTakeProfit() => __pbn__TakeProfit != null;
		
		/// <summary>
		/// Sets the value for TakeProfit back to the default.
		/// </summary>
		public void ResetTakeProfit() => __pbn__TakeProfit = null;

		private string __pbn__Comment;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(13, Name = @"comment")]
        public string Comment
        {
            get => __pbn__Comment ?? "";
            set => __pbn__Comment = value;
        }

		/// <summary>
		/// Gets a value indicating whether the value for Comment has been set.
		/// </summary>
		/// <returns>true if the value has been set; otherwise, false.</returns>
		public bool ShouldSerializeComment() => __pbn__Comment != null;
		
		/// <summary>
		/// Sets the value for Comment back to the default.
		/// </summary>
		public void ResetComment() => __pbn__Comment = null;

		private string __pbn__Channel;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(14, Name = @"channel")]
        public string Channel
        {
            get => __pbn__Channel ?? "";
            set => __pbn__Channel = value;
        }

		/// <summary>
		/// Gets a value indicating whether the value for Channel has been set.
		/// </summary>
		/// <returns>true if the value has been set; otherwise, false.</returns>
		public bool ShouldSerializeChannel() => __pbn__Channel != null;
		
		/// <summary>
		/// Sets the value for Channel back to the default.
		/// </summary>
		public void ResetChannel() => __pbn__Channel = null;

		private long? __pbn__RelativeStopLoss;
        [global::ProtoBuf.ProtoMember(15, Name = @"relativeStopLoss")]
        public long RelativeStopLoss
        {
            get => __pbn__RelativeStopLoss ?? default;
            set => __pbn__RelativeStopLoss = value;
        }

		/// <summary>
		/// Gets a value indicating whether the value for RelativeStopLoss has been set.
		/// </summary>
		/// <returns>true if the value has been set; otherwise, false.</returns>
		public bool ShouldSerializeRelativeStopLoss() => __pbn__RelativeStopLoss != null;
		
		/// <summary>
		/// Sets the value for RelativeStopLoss back to the default.
		/// </summary>
		public void ResetRelativeStopLoss() => __pbn__RelativeStopLoss = null;

		private long? __pbn__RelativeTakeProfit;
        [global::ProtoBuf.ProtoMember(16, Name = @"relativeTakeProfit")]
        public long RelativeTakeProfit
        {
            get => __pbn__RelativeTakeProfit ?? default;
            set => __pbn__RelativeTakeProfit = value;
        }

		/// <summary>
		/// Gets a value indicating whether the value for RelativeTakeProfit has been set.
		/// </summary>
		/// <returns>true if the value has been set; otherwise, false.</returns>
		public bool ShouldSerializeRelativeTakeProfit() => __pbn__RelativeTakeProfit != null;
		
		/// <summary>
		/// Sets the value for RelativeTakeProfit back to the default.
		/// </summary>
		public void ResetRelativeTakeProfit() => __pbn__RelativeTakeProfit = null;

		private long? __pbn__Volume;
        [global::ProtoBuf.ProtoMember(17, Name = @"volume")]
        public long Volume
        {
            get => __pbn__Volume ?? default;
            set => __pbn__Volume = value;
        }

		/// <summary>
		/// Gets a value indicating whether the value for Volume has been set.
		/// </summary>
		/// <returns>true if the value has been set; otherwise, false.</returns>
		public bool ShouldSerializeVolume() => __pbn__Volume != null;
		
		/// <summary>
		/// Sets the value for Volume back to the default.
		/// </summary>
		public void ResetVolume() => __pbn__Volume = null;

		private int? __pbn__MirroringCommissionRate;
        [global::ProtoBuf.ProtoMember(18, Name = @"mirroringCommissionRate")]
        public int MirroringCommissionRate
        {
            get => __pbn__MirroringCommissionRate ?? default;
            set => __pbn__MirroringCommissionRate = value;
        }

		/// <summary>
		/// Gets a value indicating whether the value for MirroringCommissionRate has been set.
		/// </summary>
		/// <returns>true if the value has been set; otherwise, false.</returns>
		public bool ShouldSerializeMirroringCommissionRate() => __pbn__MirroringCommissionRate != null;
		
		/// <summary>
		/// Sets the value for MirroringCommissionRate back to the default.
		/// </summary>
		public void ResetMirroringCommissionRate() => __pbn__MirroringCommissionRate = null;

		private bool? __pbn__InnerMirroringFee;
        [global::ProtoBuf.ProtoMember(19, Name = @"innerMirroringFee")]
        public bool InnerMirroringFee
        {
            get => __pbn__InnerMirroringFee ?? default;
            set => __pbn__InnerMirroringFee = value;
        }

		/// <summary>
		/// Gets a value indicating whether the value for InnerMirroringFee has been set.
		/// </summary>
		/// <returns>true if the value has been set; otherwise, false.</returns>
		public bool ShouldSerializeInnerMirroringFee() => __pbn__InnerMirroringFee != null;
		
		/// <summary>
		/// Sets the value for InnerMirroringFee back to the default.
		/// </summary>
		public void ResetInnerMirroringFee() => __pbn__InnerMirroringFee = null;

		private bool? __pbn__TrailingStopLoss;
        [global::ProtoBuf.ProtoMember(20, Name = @"trailingStopLoss")]
        public bool TrailingStopLoss
        {
            get => __pbn__TrailingStopLoss ?? default;
            set => __pbn__TrailingStopLoss = value;
        }

		/// <summary>
		/// Gets a value indicating whether the value for TrailingStopLoss has been set.
		/// </summary>
		/// <returns>true if the value has been set; otherwise, false.</returns>
		public bool ShouldSerializeTrailingStopLoss() => __pbn__TrailingStopLoss != null;
		
		/// <summary>
		/// Sets the value for TrailingStopLoss back to the default.
		/// </summary>
		public void ResetTrailingStopLoss() => __pbn__TrailingStopLoss = null;

		private ProtoOrderTriggerMethod? __pbn__StopTriggerMethod;
        [global::System.ComponentModel.DefaultValue(ProtoOrderTriggerMethod.TRADE)]
        [global::ProtoBuf.ProtoMember(21, Name = @"stopTriggerMethod")]
        public ProtoOrderTriggerMethod StopTriggerMethod
        {
            get => __pbn__StopTriggerMethod ?? ProtoOrderTriggerMethod.TRADE;
            set => __pbn__StopTriggerMethod = value;
        }

		/// <summary>
		/// Gets a value indicating whether the value for StopTriggerMethod has been set.
		/// </summary>
		/// <returns>true if the value has been set; otherwise, false.</returns>
		public bool ShouldSerializeStopTriggerMethod() => __pbn__StopTriggerMethod != null;
		
		/// <summary>
		/// Sets the value for StopTriggerMethod back to the default.
		/// </summary>
		public void ResetStopTriggerMethod() => __pbn__StopTriggerMethod = null;

		private ProtoOrderTriggerMethod? __pbn__StopLossTriggerMethod;
        [global::System.ComponentModel.DefaultValue(ProtoOrderTriggerMethod.TRADE)]
        [global::ProtoBuf.ProtoMember(22, Name = @"stopLossTriggerMethod")]
        public ProtoOrderTriggerMethod StopLossTriggerMethod
        {
            get => __pbn__StopLossTriggerMethod ?? ProtoOrderTriggerMethod.TRADE;
            set => __pbn__StopLossTriggerMethod = value;
        }

		/// <summary>
		/// Gets a value indicating whether the value for StopLossTriggerMethod has been set.
		/// </summary>
		/// <returns>true if the value has been set; otherwise, false.</returns>
		public bool ShouldSerializeStopLossTriggerMethod() => __pbn__StopLossTriggerMethod != null;
		
		/// <summary>
		/// Sets the value for StopLossTriggerMethod back to the default.
		/// </summary>
		public void ResetStopLossTriggerMethod() => __pbn__StopLossTriggerMethod = null;

		private int? __pbn__SlippageInPoints;
        [global::ProtoBuf.ProtoMember(23, Name = @"slippageInPoints")]
        public int SlippageInPoints
        {
            get => __pbn__SlippageInPoints ?? default;
            set => __pbn__SlippageInPoints = value;
        }

		/// <summary>
		/// Gets a value indicating whether the value for SlippageInPoints has been set.
		/// </summary>
		/// <returns>true if the value has been set; otherwise, false.</returns>
		public bool ShouldSerializeSlippageInPoints() => __pbn__SlippageInPoints != null;
		
		/// <summary>
		/// Sets the value for SlippageInPoints back to the default.
		/// </summary>
		public void ResetSlippageInPoints() => __pbn__SlippageInPoints = null;

		private long? __pbn__DesiredOpenTimestamp;
        [global::ProtoBuf.ProtoMember(24, Name = @"desiredOpenTimestamp")]
        public long DesiredOpenTimestamp
        {
            get => __pbn__DesiredOpenTimestamp ?? default;
            set => __pbn__DesiredOpenTimestamp = value;
        }

		/// <summary>
		/// Gets a value indicating whether the value for DesiredOpenTimestamp has been set.
		/// </summary>
		/// <returns>true if the value has been set; otherwise, false.</returns>
		public bool ShouldSerializeDesiredOpenTimestamp() => __pbn__DesiredOpenTimestamp != null;
		
		/// <summary>
		/// Sets the value for DesiredOpenTimestamp back to the default.
		/// </summary>
		public void ResetDesiredOpenTimestamp() => __pbn__DesiredOpenTimestamp = null;

		// This method was automatically generated.
		public void Log(IProtoLogBuilder builder)
		{
			builder
				.Property(Channel, ShouldSerializeChannel(), nameof(Channel))
				.Property(Comment, ShouldSerializeComment(), nameof(Comment))
				.TimestampProperty(DesiredOpenTimestamp, ShouldSerializeDesiredOpenTimestamp(), nameof(DesiredOpenTimestamp))
				.TimestampProperty(ExpirationTimestamp, ShouldSerializeExpirationTimestamp(), nameof(ExpirationTimestamp))
				.Property(InnerMirroringFee, ShouldSerializeInnerMirroringFee(), nameof(InnerMirroringFee))
				.Property(LimitPrice, ShouldSerializeLimitPrice(), nameof(LimitPrice))
				.Property(MinVolume, ShouldSerializeMinVolume(), nameof(MinVolume))
				.Property(MirroringCommissionRate, ShouldSerializeMirroringCommissionRate(), nameof(MirroringCommissionRate))
				.Property(OrderId, nameof(OrderId))
				.Property(RelativeStopLoss, ShouldSerializeRelativeStopLoss(), nameof(RelativeStopLoss))
				.Property(RelativeTakeProfit, ShouldSerializeRelativeTakeProfit(), nameof(RelativeTakeProfit))
				.Property(SlippageInPoints, ShouldSerializeSlippageInPoints(), nameof(SlippageInPoints))
				.Property(StopLoss, ShouldSerializeStopLoss(), nameof(StopLoss))
				.Property(StopLossTriggerMethod, ShouldSerializeStopLossTriggerMethod(), nameof(StopLossTriggerMethod))
				.Property(StopPrice, ShouldSerializeStopPrice(), nameof(StopPrice))
				.Property(StopTriggerMethod, ShouldSerializeStopTriggerMethod(), nameof(StopTriggerMethod))
				.Property(TakeProfit, ShouldSerializeTakeProfit(), nameof(TakeProfit))
				.Property(TimeInForce, ShouldSerializeTimeInForce(), nameof(TimeInForce))
				.Property(TraderId, nameof(TraderId))
				.Property(TrailingStopLoss, ShouldSerializeTrailingStopLoss(), nameof(TrailingStopLoss))
				.Property(Volume, ShouldSerializeVolume(), nameof(Volume));
		}

		uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
