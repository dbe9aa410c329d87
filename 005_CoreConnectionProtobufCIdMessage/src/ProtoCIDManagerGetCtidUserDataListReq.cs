/*
 * Protobuf-net contract for a request carrying two required longs, ToTimestamp and RegionId; Log
 * writes them in name order and routes ToTimestamp through TimestampProperty rather than the plain
 * Property call.
 */
using ProtoBuf;
using Core.Connection.Protobuf.Common;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages
{
	[ProtoContract()]
	public class ProtoCIDManagerGetCtidUserDataListReq : ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
	{
		private ProtoBuf.IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		private ProtoCHPayloadType? __pbn__PayloadType;
		[ProtoMember(1, IsRequired = false, Name = @"payloadType", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((ProtoCHPayloadType)(ProtoCHPayloadType.CID_MANAGER_GET_CTID_USER_DATA_LIST_REQ))]
		public ProtoCHPayloadType PayloadType
		{
			get { return __pbn__PayloadType ?? (ProtoCHPayloadType)(ProtoCHPayloadType.CID_MANAGER_GET_CTID_USER_DATA_LIST_REQ); }
			set { __pbn__PayloadType = value; }
		}
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = default(ProtoCHPayloadType?);

		/// <summary>
		/// TwosComplement writes the long as a plain varint, so a negative value costs ten bytes on
		/// the wire; IsRequired writes it even when 0.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"toTimestamp", DataFormat = DataFormat.TwosComplement)]
		public long ToTimestamp { get; set; }

		/// <summary>
		/// Same encoding and required rule as ToTimestamp.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name = @"regionId", DataFormat = DataFormat.TwosComplement)]
		public long RegionId { get; set; }

		public void Log(IProtoLogBuilder builder)
		{
			// Fields appear in name order rather than field-number order.
			builder
				.Property(RegionId, nameof(RegionId))
				.TimestampProperty(ToTimestamp, nameof(ToTimestamp))
				;
		}

		uint IHasPayloadType.PayloadType => (uint)(this.PayloadType as ProtoCHPayloadType? ?? ProtoCHPayloadType.CID_MANAGER_GET_CTID_USER_DATA_LIST_REQ);
	}
}
