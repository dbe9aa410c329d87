using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

// Warning: This entire file is generated. Do not edit.
namespace Core.Connection.Protobuf.Server.Common
{
    [global::ProtoBuf.ProtoContract()]
    public class ProtoManagerClosePositionReq : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
    {
    
		private global::ProtoBuf.IExtension __pbn__extensionData;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		private ProtoCSPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_MANAGER_CLOSE_POSITION_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_MANAGER_CLOSE_POSITION_REQ;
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
        [global::ProtoBuf.ProtoMember(4, Name = @"volume", IsRequired = true)]
        public long Volume { get; set; }

		private string __pbn__RobotName;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(5, Name = @"robotName")]
        public string RobotName
        {
            get => __pbn__RobotName ?? "";
            set => __pbn__RobotName = value;
        }

		/// <summary>
		/// Gets a value indicating whether the value for RobotName has been set.
		/// </summary>
		/// <returns>true if the value has been set; otherwise, false.</returns>
		public bool ShouldSerializeRobotName() => __pbn__RobotName != null;
		
		/// <summary>
		/// Sets the value for RobotName back to the default.
		/// </summary>
		public void ResetRobotName() => __pbn__RobotName = null;

		private string __pbn__Comment;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(6, Name = @"comment")]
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
        [global::ProtoBuf.ProtoMember(7, Name = @"channel")]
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
        [global::ProtoBuf.ProtoMember(8, Name = @"mirroringCommissionRate")]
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
        [global::ProtoBuf.ProtoMember(9, Name = @"innerMirroringFee")]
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

		// This method was automatically generated.
		public void Log(IProtoLogBuilder builder)
		{
			builder
				.Property(Channel, ShouldSerializeChannel(), nameof(Channel))
				.Property(Comment, ShouldSerializeComment(), nameof(Comment))
				.Property(InnerMirroringFee, ShouldSerializeInnerMirroringFee(), nameof(InnerMirroringFee))
				.Property(MirroringCommissionRate, ShouldSerializeMirroringCommissionRate(), nameof(MirroringCommissionRate))
				.Property(PositionId, nameof(PositionId))
				.Property(RobotName, ShouldSerializeRobotName(), nameof(RobotName))
				.Property(TraderId, nameof(TraderId))
				.Property(Volume, nameof(Volume));
		}

		uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
