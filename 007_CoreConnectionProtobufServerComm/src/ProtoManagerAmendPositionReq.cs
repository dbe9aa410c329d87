using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

// Warning: This entire file is generated. Do not edit.
namespace Core.Connection.Protobuf.Server.Common
{
    [global::ProtoBuf.ProtoContract()]
    public class ProtoManagerAmendPositionReq : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
    {
    
		private global::ProtoBuf.IExtension __pbn__extensionData;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		private ProtoCSPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_MANAGER_AMEND_POSITION_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_MANAGER_AMEND_POSITION_REQ;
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
        [global::ProtoBuf.ProtoMember(3, Name = @"positionId", IsRequired = true)]
        public long PositionId { get; set; }

		private double? __pbn__StopLoss;
        [global::ProtoBuf.ProtoMember(4, Name = @"stopLoss")]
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
        [global::ProtoBuf.ProtoMember(5, Name = @"takeProfit")]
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

		private string __pbn__Channel;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(6, Name = @"channel")]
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

		private int? __pbn__MirroringCommissionRate;
        [global::ProtoBuf.ProtoMember(7, Name = @"mirroringCommissionRate")]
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
        [global::ProtoBuf.ProtoMember(8, Name = @"innerMirroringFee")]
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
        [global::ProtoBuf.ProtoMember(9, Name = @"trailingStopLoss")]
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

		private ProtoOrderTriggerMethod? __pbn__StopLossTriggerMethod;
        [global::System.ComponentModel.DefaultValue(ProtoOrderTriggerMethod.TRADE)]
        [global::ProtoBuf.ProtoMember(10, Name = @"stopLossTriggerMethod")]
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

		// This method was automatically generated.
		public void Log(IProtoLogBuilder builder)
		{
			builder
				.Property(Channel, ShouldSerializeChannel(), nameof(Channel))
				.Property(InnerMirroringFee, ShouldSerializeInnerMirroringFee(), nameof(InnerMirroringFee))
				.Property(MirroringCommissionRate, ShouldSerializeMirroringCommissionRate(), nameof(MirroringCommissionRate))
				.Property(PositionId, nameof(PositionId))
				.Property(StopLoss, ShouldSerializeStopLoss(), nameof(StopLoss))
				.Property(StopLossTriggerMethod, ShouldSerializeStopLossTriggerMethod(), nameof(StopLossTriggerMethod))
				.Property(TakeProfit, ShouldSerializeTakeProfit(), nameof(TakeProfit))
				.Property(TraderId, nameof(TraderId))
				.Property(TrailingStopLoss, ShouldSerializeTrailingStopLoss(), nameof(TrailingStopLoss));
		}

		uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
