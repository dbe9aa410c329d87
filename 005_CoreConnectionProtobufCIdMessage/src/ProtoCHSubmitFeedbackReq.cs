/*
 * Submits user feedback as a type, a text, an environment and a product, all of them required,
 * plus an optional broker name. The broker name keeps a nullable backing string so the wire can
 * tell unset apart from empty, while the getter hands callers an empty string instead of null. Log
 * records every data field and passes the broker name's set flag along with its value.
 */
namespace Core.Connection.Protobuf.CId.Messages
{
	using Core.Connection.Protobuf.Common;
	using ProtoBuf;
	using System.ComponentModel;

	[global::ProtoBuf.ProtoContract()]
	public class ProtoCHSubmitFeedbackReq : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
	{
		private global::ProtoBuf.IExtension __pbn__extensionData;
		private ProtoCHPayloadType? __pbn__PayloadType;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
		}

		[global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
		[global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_SUBMIT_FEEDBACK_REQ)]
		public ProtoCHPayloadType PayloadType
		{
			get
			{
				return __pbn__PayloadType ?? ProtoCHPayloadType.CH_SUBMIT_FEEDBACK_REQ;
			}
			set
			{
				__pbn__PayloadType = value;
			}
		}

		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

		public void ResetPayloadType() => __pbn__PayloadType = null;

		[ProtoMember(2, Name = @"feedbackType", IsRequired = true)]
		public ProtoCHFeedbackType FeedbackType { get; set; } = ProtoCHFeedbackType.POSITIVE_FEEDBACK;

		[ProtoMember(3, Name = @"feedback", IsRequired = true)]
		public string Feedback { get; set; }

		[global::ProtoBuf.ProtoMember(4, Name = @"environment", IsRequired = true)]
		public string Environment { get; set; }

		[global::ProtoBuf.ProtoMember(5, Name = @"product", IsRequired = true)]
		public string Product { get; set; }

		[global::ProtoBuf.ProtoMember(6, Name = @"brokerName", IsRequired = false)]
		[global::System.ComponentModel.DefaultValue("")]
		public string BrokerName
		{
			get
			{
				return __pbn__BrokerName ?? "";
			}
			set
			{
				__pbn__BrokerName = value;
			}
		}

		/// <summary>
		/// Assigning an empty string still counts as set and writes field 6; only Reset or a null
		/// assignment omits it.
		/// </summary>
		public bool ShouldSerializeBrokerName() => __pbn__BrokerName != null;

		public void ResetBrokerName() => __pbn__BrokerName = null;

		private string __pbn__BrokerName;

		public void Log(IProtoLogBuilder builder)
		{
			builder
				.Property(BrokerName, ShouldSerializeBrokerName(), nameof(BrokerName))
				.Property(Environment, nameof(Environment))
				.Property(Feedback, nameof(Feedback))
				.Property(FeedbackType, nameof(FeedbackType))
				.Property(Product, nameof(Product));
		}

		uint IHasPayloadType.PayloadType => checked((uint)(int)PayloadType);
	}
}
