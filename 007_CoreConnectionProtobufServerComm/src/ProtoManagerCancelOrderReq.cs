using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

// Warning: This entire file is generated. Do not edit.
namespace Core.Connection.Protobuf.Server.Common
{
    [global::ProtoBuf.ProtoContract()]
    public class ProtoManagerCancelOrderReq : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
    {
    
		private global::ProtoBuf.IExtension __pbn__extensionData;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		private ProtoCSPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_MANAGER_CANCEL_ORDER_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_MANAGER_CANCEL_ORDER_REQ;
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

		private string __pbn__Comment;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(4, Name = @"comment")]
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

		// This method was automatically generated.
		public void Log(IProtoLogBuilder builder)
		{
			builder
				.Property(Comment, ShouldSerializeComment(), nameof(Comment))
				.Property(OrderId, nameof(OrderId))
				.Property(TraderId, nameof(TraderId));
		}

		uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
