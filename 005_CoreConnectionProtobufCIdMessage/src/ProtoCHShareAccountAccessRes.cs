/*
 * Protobuf-net contract for the response to the share request; its only member is the field 1 type
 * tag, and it does not implement the log interface.
 */
using ProtoBuf;
using Core.Connection.Protobuf.Common;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages
{
	[ProtoContract()]
	public class ProtoCHShareAccountAccessRes : ProtoBuf.IExtensible, IHasPayloadType
	{
		private ProtoBuf.IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		private ProtoCHPayloadType? __pbn__PayloadType;
		[ProtoMember(1, IsRequired = false, Name = @"payloadType", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(ProtoCHPayloadType.CH_SHARE_ACCOUNT_ACCESS_RES)]
		public ProtoCHPayloadType PayloadType
		{
			get { return __pbn__PayloadType ?? (ProtoCHPayloadType)ProtoCHPayloadType.CH_SHARE_ACCOUNT_ACCESS_RES; }
			set { __pbn__PayloadType = value; }
		}
		/// <summary>
		/// Together with ResetPayloadType this lets a caller return the tag to unset, after which
		/// it is omitted on write and read back as the default.
		/// </summary>
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = default(ProtoCHPayloadType?);

		uint IHasPayloadType.PayloadType => (uint)(this.PayloadType as ProtoCHPayloadType? ?? ProtoCHPayloadType.CH_SHARE_ACCOUNT_ACCESS_RES);
	}
}
