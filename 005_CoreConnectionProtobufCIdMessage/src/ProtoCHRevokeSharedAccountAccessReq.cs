/*
 * Protobuf-net contract for a request naming one trader account by id: field 1 tags the message
 * kind, field 2 carries the id, and Log writes only the id to the shared log builder.
 */
using ProtoBuf;
using Core.Connection.Protobuf.Common;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages
{
	[ProtoContract()]
	public class ProtoCHRevokeSharedAccountAccessReq : ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
	{
		private ProtoBuf.IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		/// <summary>
		/// Stays null until set, so the getter falls back to the request's own type code and
		/// ShouldSerializePayloadType keeps field 1 off the wire.
		/// </summary>
		private ProtoCHPayloadType? __pbn__PayloadType;
		[ProtoMember(1, IsRequired = false, Name = @"payloadType", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(ProtoCHPayloadType.CH_REVOKE_SHARED_ACCOUNT_ACCESS_REQ)]
		public ProtoCHPayloadType PayloadType
		{
			get { return __pbn__PayloadType ?? (ProtoCHPayloadType)ProtoCHPayloadType.CH_REVOKE_SHARED_ACCOUNT_ACCESS_REQ; }
			set { __pbn__PayloadType = value; }
		}
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = default(ProtoCHPayloadType?);

		/// <summary>
		/// IsRequired makes the serializer write the id even when it is 0.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"ctidTraderAccountId", DataFormat = DataFormat.TwosComplement)]
		public long CtidTraderAccountId { get; set; }

		uint IHasPayloadType.PayloadType => (uint)(this.PayloadType as ProtoCHPayloadType? ?? ProtoCHPayloadType.CH_REVOKE_SHARED_ACCOUNT_ACCESS_REQ);

		public void Log(IProtoLogBuilder builder)
		{
			builder
				.Property(CtidTraderAccountId, nameof(CtidTraderAccountId))
				;
		}
	}
}
