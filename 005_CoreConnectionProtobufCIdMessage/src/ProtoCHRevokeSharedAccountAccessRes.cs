/*
 * Protobuf-net contract for the matching response, which carries no data beyond the field 1 type
 * tag; unlike the request it has no Log method.
 */
using ProtoBuf;
using Core.Connection.Protobuf.Common;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages
{
	[ProtoContract()]
	public class ProtoCHRevokeSharedAccountAccessRes : ProtoBuf.IExtensible, IHasPayloadType
	{
		/// <summary>
		/// Keeps wire fields this class does not declare; GetExtensionObject creates the holder
		/// only when asked to.
		/// </summary>
		private ProtoBuf.IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		private ProtoCHPayloadType? __pbn__PayloadType;
		[ProtoMember(1, IsRequired = false, Name = @"payloadType", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(ProtoCHPayloadType.CH_REVOKE_SHARED_ACCOUNT_ACCESS_RES)]
		public ProtoCHPayloadType PayloadType
		{
			get { return __pbn__PayloadType ?? (ProtoCHPayloadType)ProtoCHPayloadType.CH_REVOKE_SHARED_ACCOUNT_ACCESS_RES; }
			set { __pbn__PayloadType = value; }
		}
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = default(ProtoCHPayloadType?);

		/// <summary>
		/// Exposes the tag as a uint: the stored value when set, otherwise the response's own type
		/// code.
		/// </summary>
		uint IHasPayloadType.PayloadType => (uint)(this.PayloadType as ProtoCHPayloadType? ?? ProtoCHPayloadType.CH_REVOKE_SHARED_ACCOUNT_ACCESS_RES);
	}
}
