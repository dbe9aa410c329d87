/*
 * Defines the request and response contracts for fetching autochartist data. The request combines
 * two repeated filters, symbols in field 2 and types in field 3, with optional count and
 * brokerName scalars. Their nullable backing fields separate "not sent" from a zero or empty
 * value. The response returns repeated patterns in field 2. Both messages fall back to their own
 * payload type for field 1, expose it as a uint, and log their contents through IProtoLogBuilder.
 */
using System;
using Core.Connection.Protobuf.Common;
using System.Collections.Generic;

namespace Core.Connection.Protobuf.CId.Messages
{
	[global::ProtoBuf.ProtoContractAttribute()]
	public class ProtoCIDGetAutochartistReq : global::ProtoBuf.IExtensible, Common.ILoggableProtoObject, Common.IHasPayloadType
	{
		private global::ProtoBuf.IExtension __pbn__extensionData;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		/// <summary>
		/// Both lists are created up front because their properties are get-only. Deserialization
		/// appends into them, so they are non-null even when the request carries no symbols or
		/// types.
		/// </summary>
		public ProtoCIDGetAutochartistReq()
		{
			Symbol = new List<string>();

			Type = new List<ProtoCIDAutochartistType>();
		}

		private ProtoCHPayloadType? __pbn__PayloadType;
		[global::ProtoBuf.ProtoMemberAttribute(1, Name = @"payloadType")]
		[global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_GET_AUTO_CHART_LIST_REQ)]
		public ProtoCHPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_GET_AUTO_CHART_LIST_REQ;
			set => __pbn__PayloadType = value;
		}

		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;

		[global::ProtoBuf.ProtoMemberAttribute(2, Name = @"symbol")]
		public List<string> Symbol { get; }

		[global::ProtoBuf.ProtoMemberAttribute(3, Name = @"type")]
		public List<ProtoCIDAutochartistType> Type { get; }

		/// <summary>
		/// When absent, the getter reads 0. ShouldSerializeCount distinguishes an explicit Count =
		/// 0, which is written, from an unset count, which is not.
		/// </summary>
		private long? __pbn__Count;
		[global::ProtoBuf.ProtoMemberAttribute(4, Name = @"count")]
		public long Count
		{
			get => __pbn__Count ?? default;
			set => __pbn__Count = value;
		}

		public bool ShouldSerializeCount() => __pbn__Count != null;
		public void ResetCount() => __pbn__Count = null;

		/// <summary>
		/// Assigning null returns the property to the unset state: the getter then yields "" and
		/// ShouldSerializeBrokerName is false. Assigning "" explicitly makes
		/// ShouldSerializeBrokerName true even though the getter result looks the same.
		/// </summary>
		private string __pbn__BrokerName;
		[global::ProtoBuf.ProtoMemberAttribute(5, Name = @"brokerName")]
		[global::System.ComponentModel.DefaultValue("")]
		public string BrokerName
		{
			get => __pbn__BrokerName ?? "";
			set => __pbn__BrokerName = value;
		}

		public bool ShouldSerializeBrokerName() => __pbn__BrokerName != null;
		public void ResetBrokerName() => __pbn__BrokerName = null;

		uint Common.IHasPayloadType.PayloadType => (uint)PayloadType;

		/// <summary>
		/// Scalars are passed with their presence flags, so the builder learns whether each was set
		/// and not just its fallback value. The lists use default options. Every call returns the
		/// builder, which is what allows the chain.
		/// </summary>
		public void Log(IProtoLogBuilder builder)
			=> builder.Property(BrokerName, ShouldSerializeBrokerName(), nameof(BrokerName))
					  .Property(Count, ShouldSerializeCount(), nameof(Count))
					  .ListProperty(Symbol, nameof(Symbol))
					  .ListProperty(Type, nameof(Type));
	}

	/// <summary>
	/// Carries the patterns answering the request above. It has no scalar fields beyond the payload
	/// type.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute()]
	public class ProtoCIDGetAutochartistRes : global::ProtoBuf.IExtensible, Common.IHasPayloadType, Common.ILoggableProtoObject
	{
		private global::ProtoBuf.IExtension __pbn__extensionData;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		/// <summary>
		/// Pattern has no setter, so it must exist before deserialization appends decoded patterns
		/// to it. When no patterns arrive it stays an empty list.
		/// </summary>
		public ProtoCIDGetAutochartistRes()
			=> Pattern = new List<ProtoCIDAutochartist>();

		private ProtoCHPayloadType? __pbn__PayloadType;
		[global::ProtoBuf.ProtoMemberAttribute(1, Name = @"payloadType")]
		[global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_GET_AUTO_CHART_LIST_RES)]
		public ProtoCHPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_GET_AUTO_CHART_LIST_RES;
			set => __pbn__PayloadType = value;
		}

		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;

		/// <summary>
		/// Repeated field 2. Decoded patterns are appended in wire order.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(2, Name = @"pattern")]
		public List<ProtoCIDAutochartist> Pattern { get; }

		uint Common.IHasPayloadType.PayloadType => (uint)PayloadType;

		public void Log(IProtoLogBuilder protoLogger)
			=> protoLogger.ListProperty(Pattern, nameof(Pattern));
	}
}
