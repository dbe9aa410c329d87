/*
 * Defines protobuf-net contracts for trader messages: a traded-volumes request and its response
 * with current and previous volumes, a request and response for becoming IB, and an approved
 * event. All five use the same nullable backing field for the payload type. The getter returns the
 * class's own enum value while the field is unset, ShouldSerializePayloadType decides whether
 * field 1 is written, and the explicit IHasPayloadType member exposes the value as a uint. Only
 * the volumes response implements ILoggableProtoObject.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
	/// <summary>
	/// Request with no data besides its payload type.
	/// </summary>
	[ProtoContract]
	public class ProtoTraderTradedVolumesReq : IExtensible, IHasPayloadType
	{
		private IExtension __pbn__extensionData;

		/// <summary>
		/// The DefaultValue equals the getter's fallback, so an omitted field 1 and the unset state
		/// read back as the same value.
		/// </summary>
		[ProtoMember(1, Name = "payloadType")]
		[DefaultValue(ProtoCSPayloadType.PROTO_TRADER_TRADED_VOLUMES_REQ)]
		public ProtoCSPayloadType PayloadType
		{
			get
			{
				ProtoCSPayloadType? protoCSPayloadType = __pbn__PayloadType;
				// The ternary works like the if-form used elsewhere: with a null field it returns
				// PROTO_TRADER_TRADED_VOLUMES_REQ, otherwise the stored value.
				return (!protoCSPayloadType.HasValue) ? ProtoCSPayloadType.PROTO_TRADER_TRADED_VOLUMES_REQ : protoCSPayloadType.GetValueOrDefault();
			}
			set
			{
				this.__pbn__PayloadType = value;
			}
		}

		public bool ShouldSerializePayloadType()
		{
			return this.__pbn__PayloadType != null;
		}

		public void ResetPayloadType()
		{
			this.__pbn__PayloadType = null;
		}

		/// <summary>
		/// The backing field is declared after the members that use it; C# resolves members by
		/// name, so the order does not change behavior.
		/// </summary>
		private ProtoCSPayloadType? __pbn__PayloadType;

		/// <summary>
		/// Creates the extension store only when createIfMissing is true; otherwise the field may
		/// stay null.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
		}

		/// <summary>
		/// The cast gives the numeric value of the effective payload type, including the fallback
		/// when the field is unset.
		/// </summary>
		uint IHasPayloadType.PayloadType => (uint) PayloadType;
	}

	[ProtoContract]
	public class ProtoTraderTradedVolumesRes : IExtensible, ILoggableProtoObject, IHasPayloadType
	{
		private IExtension __pbn__extensionData;

		[ProtoMember(1, Name = "payloadType")]
		[DefaultValue(ProtoCSPayloadType.PROTO_TRADER_TRADED_VOLUMES_RES)]
		public ProtoCSPayloadType PayloadType
		{
			get
			{
				ProtoCSPayloadType? protoCSPayloadType = __pbn__PayloadType;
				return (!protoCSPayloadType.HasValue) ? ProtoCSPayloadType.PROTO_TRADER_TRADED_VOLUMES_RES : protoCSPayloadType.GetValueOrDefault();
			}
			set
			{
				this.__pbn__PayloadType = value;
			}
		}

		public bool ShouldSerializePayloadType()
		{
			return this.__pbn__PayloadType != null;
		}

		public void ResetPayloadType()
		{
			this.__pbn__PayloadType = null;
		}

		private ProtoCSPayloadType? __pbn__PayloadType;

		/// <summary>
		/// IsRequired makes protobuf-net write the volume even when it is zero.
		/// </summary>
		[ProtoMember(2, Name = "currentVolume", IsRequired = true)]
		public long CurrentVolume { get; set; }

		/// <summary>
		/// Also required, so a zero previous volume is still written as field 3.
		/// </summary>
		[ProtoMember(3, Name = "previousVolume", IsRequired = true)]
		public long PreviousVolume { get; set; }

		/// <summary>
		/// Logs both volumes; the payload type is not passed to the builder.
		/// </summary>
		public void Log(IProtoLogBuilder builder)
		{
			builder
				.Property(CurrentVolume, "CurrentVolume")
				.Property(PreviousVolume, "PreviousVolume");
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
		}

		uint IHasPayloadType.PayloadType => (uint) PayloadType;
	}

	/// <summary>
	/// Request with no data besides its payload type and no logging.
	/// </summary>
	[ProtoContract]
	public class ProtoTraderRequestIbBecomingReq : IExtensible, IHasPayloadType
	{
		private IExtension __pbn__extensionData;

		[ProtoMember(1, Name = "payloadType")]
		[DefaultValue(ProtoCSPayloadType.PROTO_TRADER_REQUEST_IB_BECOMING_REQ)]
		public ProtoCSPayloadType PayloadType
		{
			get
			{
				ProtoCSPayloadType? protoCSPayloadType = __pbn__PayloadType;
				return (!protoCSPayloadType.HasValue) ? ProtoCSPayloadType.PROTO_TRADER_REQUEST_IB_BECOMING_REQ : protoCSPayloadType.GetValueOrDefault();
			}
			set => __pbn__PayloadType = value;
		}

		public bool ShouldSerializePayloadType()
		{
			return this.__pbn__PayloadType != null;
		}

		public void ResetPayloadType()
		{
			this.__pbn__PayloadType = null;
		}

		private ProtoCSPayloadType? __pbn__PayloadType;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
		}

		uint IHasPayloadType.PayloadType => (uint) PayloadType;
	}

	/// <summary>
	/// Response that carries only its payload type.
	/// </summary>
	[ProtoContract]
	public class ProtoTraderRequestIbBecomingRes : IExtensible, IHasPayloadType
	{
		private IExtension __pbn__extensionData;

		[ProtoMember(1, Name = "payloadType")]
		[DefaultValue(ProtoCSPayloadType.PROTO_TRADER_REQUEST_IB_BECOMING_RES)]
		public ProtoCSPayloadType PayloadType
		{
			get
			{
				ProtoCSPayloadType? protoCSPayloadType = __pbn__PayloadType;
				return (!protoCSPayloadType.HasValue) ? ProtoCSPayloadType.PROTO_TRADER_REQUEST_IB_BECOMING_RES : protoCSPayloadType.GetValueOrDefault();
			}
			set => __pbn__PayloadType = value;
		}

		public bool ShouldSerializePayloadType()
		{
			return this.__pbn__PayloadType != null;
		}

		public void ResetPayloadType()
		{
			this.__pbn__PayloadType = null;
		}

		private ProtoCSPayloadType? __pbn__PayloadType;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
		}

		uint IHasPayloadType.PayloadType => (uint) PayloadType;
	}

	/// <summary>
	/// Event that carries no data besides its payload type.
	/// </summary>
	[ProtoContract]
	public class ProtoTraderIbBecomingRequestApprovedEvent : IExtensible, IHasPayloadType
	{
		private IExtension __pbn__extensionData;

		[ProtoMember(1, Name = "payloadType")]
		[DefaultValue(ProtoCSPayloadType.PROTO_TRADER_IB_BECOMING_REQUEST_APPROVED_EVENT)]
		public ProtoCSPayloadType PayloadType
		{
			get
			{
				ProtoCSPayloadType? protoCSPayloadType = __pbn__PayloadType;
				return (!protoCSPayloadType.HasValue) ? ProtoCSPayloadType.PROTO_TRADER_IB_BECOMING_REQUEST_APPROVED_EVENT : protoCSPayloadType.GetValueOrDefault();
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

		private ProtoCSPayloadType? __pbn__PayloadType;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		/// <summary>
		/// Returns the same effective value as PayloadType, as a uint.
		/// </summary>
		uint IHasPayloadType.PayloadType => (uint) PayloadType;
	}
}
