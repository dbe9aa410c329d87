/*
 * Defines protobuf-net message contracts for requests to become IB: an event carrying a trader id,
 * a list request and its response holding ProtoIbBecomingRequest entries, a decline request and
 * response, and a declined event. Each class keeps its payload type in a nullable field. The
 * PayloadType getter falls back to the class's own enum value, while ShouldSerializePayloadType
 * stays false until something assigns it. The explicit IHasPayloadType member gives code that only
 * knows the interface the same value as a uint. Four of the six classes also implement
 * ILoggableProtoObject and write their data fields to a log builder.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
	#region manager

	/// <summary>
	/// Event message whose only data besides the payload type is the trader id in field 2.
	/// </summary>
	[ProtoContract]
	public class ProtoManagerIbBecomingRequestedEvent : IExtensible, ILoggableProtoObject, IHasPayloadType
	{
		/// <summary>
		/// Holds fields that protobuf-net reads but cannot map to a member; it stays null until
		/// GetExtensionObject is called with createIfMissing set to true.
		/// </summary>
		private IExtension __pbn__extensionData;
		/// <summary>
		/// Null means the payload type was never set. This is the only way to tell an unset value
		/// from one set explicitly to the default, because the property reads the same for both.
		/// </summary>
		private ProtoCSPayloadType? __pbn__PayloadType;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			// The field is passed by ref so the helper can create the extension object on first
			// use and store it back in this instance.
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		/// <exception cref="T:System.Exception">Illegal enum value</exception>
		[ProtoMember(1, Name = "payloadType")]
		[DefaultValue(ProtoCSPayloadType.PROTO_MANAGER_IB_BECOMING_REQUESTED_EVENT)]
		public ProtoCSPayloadType PayloadType
		{
			get
			{
				ProtoCSPayloadType? protoCSPayloadType = __pbn__PayloadType;
				// For example, a freshly constructed event reads
				// PROTO_MANAGER_IB_BECOMING_REQUESTED_EVENT here even though nothing was assigned
				// and nothing will be written for field 1.
				if (!protoCSPayloadType.HasValue)
				{
					return ProtoCSPayloadType.PROTO_MANAGER_IB_BECOMING_REQUESTED_EVENT;
				}

				return protoCSPayloadType.GetValueOrDefault();
			}
			// Any assignment, including the class's own default value, makes the field non-null
			// and so turns ShouldSerializePayloadType true.
			set => __pbn__PayloadType = value;
		}

		/// <summary>
		/// protobuf-net calls a ShouldSerialize&lt;Name&gt; method by convention. Returning false
		/// leaves field 1 out of the encoded message, and a reader then falls back to the
		/// DefaultValue, which matches the getter's fallback.
		/// </summary>
		public bool ShouldSerializePayloadType()
		{
			return __pbn__PayloadType != null;
		}

		/// <summary>
		/// Puts the message back into the unset state, so field 1 is omitted on the next
		/// serialization while the getter still reports this class's type.
		/// </summary>
		public void ResetPayloadType()
		{
			__pbn__PayloadType = null;
		}

		/// <summary>
		/// IsRequired makes protobuf-net write this field even when the trader id is zero.
		/// </summary>
		[ProtoMember(2, Name = "traderId", IsRequired = true)]
		public long TraderId { get; set; }

		/// <summary>
		/// Only TraderId reaches the builder; the payload type is not logged.
		/// </summary>
		public void Log(IProtoLogBuilder builder)
		{
			builder.Property(TraderId, "TraderId");
		}

		/// <summary>
		/// The cast exposes the enum's numeric value. An unset field therefore yields the number of
		/// this class's default payload type, not zero.
		/// </summary>
		uint IHasPayloadType.PayloadType => (uint)PayloadType;
	}

	/// <summary>
	/// Request with no data beyond its payload type; unlike its response, it does not implement
	/// ILoggableProtoObject.
	/// </summary>
	[ProtoContract]
	public class ProtoManagerIbBecomingRequestListReq : IExtensible, IHasPayloadType
	{
		private IExtension __pbn__extensionData;
		private ProtoCSPayloadType? __pbn__PayloadType;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		/// <exception cref="T:System.Exception">Illegal enum value</exception>
		[ProtoMember(1, Name = "payloadType")]
		[DefaultValue(ProtoCSPayloadType.PROTO_MANAGER_IB_BECOMING_REQUEST_LIST_REQ)]
		public ProtoCSPayloadType PayloadType
		{
			get
			{
				ProtoCSPayloadType? protoCSPayloadType = __pbn__PayloadType;
				if (!protoCSPayloadType.HasValue)
				{
					return ProtoCSPayloadType.PROTO_MANAGER_IB_BECOMING_REQUEST_LIST_REQ;
				}

				return protoCSPayloadType.GetValueOrDefault();
			}
			set => __pbn__PayloadType = value;
		}

		public bool ShouldSerializePayloadType()
		{
			return __pbn__PayloadType != null;
		}

		public void ResetPayloadType()
		{
			__pbn__PayloadType = null;
		}

		uint IHasPayloadType.PayloadType => (uint)PayloadType;
	}

	/// <summary>
	/// Response whose data is the list of becoming requests in repeated field 2.
	/// </summary>
	[ProtoContract]
	public class ProtoManagerIbBecomingRequestListRes : IExtensible, IHasPayloadType, ILoggableProtoObject
	{
		private IExtension __pbn__extensionData;
		private ProtoCSPayloadType? __pbn__PayloadType;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		/// <exception cref="T:System.Exception">Illegal enum value</exception>
		[ProtoMember(1, Name = "payloadType")]
		[DefaultValue(ProtoCSPayloadType.PROTO_MANAGER_IB_BECOMING_REQUEST_LIST_RES)]
		public ProtoCSPayloadType PayloadType
		{
			get
			{
				ProtoCSPayloadType? protoCSPayloadType = __pbn__PayloadType;
				if (!protoCSPayloadType.HasValue)
				{
					return ProtoCSPayloadType.PROTO_MANAGER_IB_BECOMING_REQUEST_LIST_RES;
				}

				return protoCSPayloadType.GetValueOrDefault();
			}
			set => __pbn__PayloadType = value;
		}

		public bool ShouldSerializePayloadType()
		{
			return __pbn__PayloadType != null;
		}

		public void ResetPayloadType()
		{
			__pbn__PayloadType = null;
		}

		/// <summary>
		/// The property is getter-only and the list is created with the instance, so it is never
		/// null; protobuf-net adds decoded items into this existing list, and an empty list writes
		/// no field 2 entries.
		/// </summary>
		[ProtoMember(2, Name = "request")]
		public List<ProtoIbBecomingRequest> Request { get; } = new List<ProtoIbBecomingRequest>();

		uint IHasPayloadType.PayloadType => (uint)PayloadType;

		public void Log(IProtoLogBuilder protoLogger)
		{
			// Hands the whole list to the builder with ListPropertyOptions.All.
			protoLogger.ListProperty(Request, nameof(Request), ListPropertyOptions.All);
		}
	}

	/// <summary>
	/// Request that names the trader whose request is being declined, in field 2.
	/// </summary>
	[ProtoContract]
	public class ProtoManagerDeclineIbBecomingRequestReq : IExtensible, ILoggableProtoObject, IHasPayloadType
	{
		private IExtension __pbn__extensionData;
		private ProtoCSPayloadType? __pbn__PayloadType;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		/// <exception cref="T:System.Exception">Illegal enum value</exception>
		[ProtoMember(1, Name = "payloadType")]
		[DefaultValue(ProtoCSPayloadType.PROTO_MANAGER_DECLINE_IB_BECOMING_REQUEST_REQ)]
		public ProtoCSPayloadType PayloadType
		{
			get
			{
				ProtoCSPayloadType? protoCSPayloadType = __pbn__PayloadType;
				if (!protoCSPayloadType.HasValue)
				{
					return ProtoCSPayloadType.PROTO_MANAGER_DECLINE_IB_BECOMING_REQUEST_REQ;
				}

				return protoCSPayloadType.GetValueOrDefault();
			}
			set => __pbn__PayloadType = value;
		}

		public bool ShouldSerializePayloadType()
		{
			return __pbn__PayloadType != null;
		}

		public void ResetPayloadType()
		{
			__pbn__PayloadType = null;
		}

		[ProtoMember(2, Name = "traderId", IsRequired = true)]
		public long TraderId { get; set; }

		public void Log(IProtoLogBuilder builder)
		{
			builder.Property(TraderId, "TraderId");
		}

		uint IHasPayloadType.PayloadType => (uint)PayloadType;
	}

	/// <summary>
	/// Response with only a payload type and no logging.
	/// </summary>
	[ProtoContract]
	public class ProtoManagerDeclineIbBecomingRequestRes : IExtensible, IHasPayloadType
	{
		private IExtension __pbn__extensionData;
		private ProtoCSPayloadType? __pbn__PayloadType;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		/// <exception cref="T:System.Exception">Illegal enum value</exception>
		[ProtoMember(1, Name = "payloadType")]
		[DefaultValue(ProtoCSPayloadType.PROTO_MANAGER_DECLINE_IB_BECOMING_REQUEST_RES)]
		public ProtoCSPayloadType PayloadType
		{
			get
			{
				ProtoCSPayloadType? protoCSPayloadType = __pbn__PayloadType;
				if (!protoCSPayloadType.HasValue)
				{
					return ProtoCSPayloadType.PROTO_MANAGER_DECLINE_IB_BECOMING_REQUEST_RES;
				}

				return protoCSPayloadType.GetValueOrDefault();
			}
			set => __pbn__PayloadType = value;
		}

		public bool ShouldSerializePayloadType()
		{
			return __pbn__PayloadType != null;
		}

		public void ResetPayloadType()
		{
			__pbn__PayloadType = null;
		}

		uint IHasPayloadType.PayloadType => (uint)PayloadType;
	}

	/// <summary>
	/// Event with the same shape as the requested event: a payload type plus the trader id in field
	/// 2.
	/// </summary>
	[ProtoContract]
	public class ProtoManagerIbBecomingRequestDeclinedEvent : IExtensible, ILoggableProtoObject, IHasPayloadType
	{
		private IExtension __pbn__extensionData;
		private ProtoCSPayloadType? __pbn__PayloadType;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		/// <exception cref="T:System.Exception">Illegal enum value</exception>
		[ProtoMember(1, Name = "payloadType")]
		[DefaultValue(ProtoCSPayloadType.PROTO_MANAGER_IB_BECOMING_REQUEST_DECLINED_EVENT)]
		public ProtoCSPayloadType PayloadType
		{
			get
			{
				ProtoCSPayloadType? protoCSPayloadType = __pbn__PayloadType;
				if (!protoCSPayloadType.HasValue)
				{
					return ProtoCSPayloadType.PROTO_MANAGER_IB_BECOMING_REQUEST_DECLINED_EVENT;
				}

				return protoCSPayloadType.GetValueOrDefault();
			}
			set => __pbn__PayloadType = value;
		}

		public bool ShouldSerializePayloadType()
		{
			return __pbn__PayloadType != null;
		}

		public void ResetPayloadType()
		{
			__pbn__PayloadType = null;
		}

		[ProtoMember(2, Name = "traderId", IsRequired = true)]
		public long TraderId { get; set; }

		public void Log(IProtoLogBuilder builder)
		{
			builder.Property(TraderId, "TraderId");
		}

		uint IHasPayloadType.PayloadType => (uint)PayloadType;
	}

	#endregion
}
