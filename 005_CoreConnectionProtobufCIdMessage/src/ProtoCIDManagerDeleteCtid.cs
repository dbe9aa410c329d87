/*
 * Defines the request/response pair for deleting a CTID for a user. The request's userId is a
 * plain required field with no presence tracking, so it is always sent, 0 included. The response
 * reports the outcome in an optional boolean. Both messages fall back to their own payload type
 * for field 1, expose it as a uint, and log their single data field.
 */
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
	[global::ProtoBuf.ProtoContractAttribute()]
	public class ProtoCIDManagerDeleteCtidReq : global::ProtoBuf.IExtensible, Common.ILoggableProtoObject, Common.IHasPayloadType
	{
		private global::ProtoBuf.IExtension __pbn__extensionData;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		private ProtoCHPayloadType? __pbn__PayloadType;
		[global::ProtoBuf.ProtoMemberAttribute(1, Name = @"payloadType")]
		[global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_MANAGER_DELETE_CTID_REQ)]
		public ProtoCHPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_DELETE_CTID_REQ;
			set => __pbn__PayloadType = value;
		}

		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;

		/// <summary>
		/// IsRequired makes protobuf-net write this field even when it equals the default. An
		/// unassigned UserId therefore goes out as 0 rather than being omitted.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(2, Name = @"userId", IsRequired = true)]
		public long UserId { get; set; }

		uint Common.IHasPayloadType.PayloadType => (uint)PayloadType;

		/// <summary>
		/// No presence flag is passed because UserId has no nullable backing field and always has a
		/// value.
		/// </summary>
		public void Log(Common.IProtoLogBuilder builder)
			=> builder.Property(UserId, nameof(UserId));
	}

	[global::ProtoBuf.ProtoContractAttribute()]
	public class ProtoCIDManagerDeleteCtidRes : global::ProtoBuf.IExtensible, Common.ILoggableProtoObject, Common.IHasPayloadType
	{
		private global::ProtoBuf.IExtension __pbn__extensionData;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		private ProtoCHPayloadType? __pbn__PayloadType;
		[global::ProtoBuf.ProtoMemberAttribute(1, Name = @"payloadType")]
		[global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_MANAGER_DELETE_CTID_RES)]
		public ProtoCHPayloadType PayloadType
		{
			get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_DELETE_CTID_RES;
			set => __pbn__PayloadType = value;
		}

		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = null;

		/// <summary>
		/// Null means field 2 was absent or never set. The getter then reads false, the same as an
		/// explicit false, so a caller needing the difference must check
		/// ShouldSerializeCTIDWasDeleted.
		/// </summary>
		private bool? __pbn__CTIDWasDeleted;
		[global::ProtoBuf.ProtoMemberAttribute(2, Name = @"cTIDWasDeleted")]
		public bool CTIDWasDeleted
		{
			get => __pbn__CTIDWasDeleted ?? default;
			set => __pbn__CTIDWasDeleted = value;
		}

		public bool ShouldSerializeCTIDWasDeleted() => __pbn__CTIDWasDeleted != null;
		public void ResetCTIDWasDeleted() => __pbn__CTIDWasDeleted = null;

		uint Common.IHasPayloadType.PayloadType => (uint)PayloadType;

		/// <summary>
		/// Passing the presence flag lets the builder tell an absent result apart from an explicit
		/// false.
		/// </summary>
		public void Log(IProtoLogBuilder builder)
			=> builder.Property(CTIDWasDeleted, ShouldSerializeCTIDWasDeleted(), nameof(CTIDWasDeleted));
	}
}
