/*
 * Describes a request for closed positions between two long timestamps, as a protobuf-net
 * contract. The payload type is kept in a nullable field. When it is unset, the getter still
 * returns this request's own code, and the serializer checks ShouldSerializePayloadType and leaves
 * field 1 out. Both timestamps are required, so they are written even when zero.
 */
namespace Core.Connection.Protobuf.Server.Common
{
	using Core.Connection.Protobuf.Common;
	using ProtoBuf;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;

	[ProtoContract]
	public class ProtoClosedPositionListReq : IExtensible, IHasPayloadType, ILoggableProtoObject
	{
		/// <summary>
		/// Holds unknown fields and is created on demand by GetExtensionObject, so those fields
		/// survive a read-then-write round trip.
		/// </summary>
		private IExtension __pbn__extensionData;

		private ProtoCSPayloadType? __pbn__PayloadType;

		[ProtoMember(1, Name="payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_CLOSED_POSITION_LIST_REQ)]
		public ProtoCSPayloadType PayloadType
		{
			get
			{
				ProtoCSPayloadType? protoCSPayloadType = this.__pbn__PayloadType;
				if (!protoCSPayloadType.HasValue)
				{
					return ProtoCSPayloadType.PROTO_CLOSED_POSITION_LIST_REQ;
				}
				return protoCSPayloadType.GetValueOrDefault();
			}
			set
			{
				this.__pbn__PayloadType = new ProtoCSPayloadType?(value);
			}
		}

		[ProtoMember(2, Name="fromTimestamp", IsRequired=true)]
		public long FromTimestamp
		{
			get;
			set;
		}

		[ProtoMember(3, Name="toTimestamp", IsRequired=true)]
		public long ToTimestamp
		{
			get;
			set;
		}

		uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType
		{
			get
			{
				// Gives callers that only see IHasPayloadType the enum as its numeric code; when
				// unset, this is still the value of PROTO_CLOSED_POSITION_LIST_REQ.
				return (uint)this.PayloadType;
			}
		}

		IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
		}

		public void Log(IProtoLogBuilder protoLogger)
		{
            protoLogger.Property<long>(this.FromTimestamp, "FromTimestamp").Property<long>(this.ToTimestamp, "ToTimestamp");
		}

		public bool ShouldSerializePayloadType()
		{
			return this.__pbn__PayloadType != null;
		}

		public void ResetPayloadType()
		{
			this.__pbn__PayloadType = null;
		}
	}
}
