/*
 * Protobuf-net contract for a request holding a trader account id and a ShareWith string; field 1
 * tags the kind, fields 2 and 3 are required, and Log writes both of them to the log builder.
 */
using ProtoBuf;
using Core.Connection.Protobuf.Common;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages
{
	[ProtoContract()]
	public class ProtoCHShareAccountAccessReq : ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
	{
		private ProtoBuf.IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		private ProtoCHPayloadType? __pbn__PayloadType;
		[ProtoMember(1, IsRequired = false, Name = @"payloadType", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(ProtoCHPayloadType.CH_SHARE_ACCOUNT_ACCESS_REQ)]
		public ProtoCHPayloadType PayloadType
		{
			get { return __pbn__PayloadType ?? (ProtoCHPayloadType)ProtoCHPayloadType.CH_SHARE_ACCOUNT_ACCESS_REQ; }
			set { __pbn__PayloadType = value; }
		}
		/// <summary>
		/// Returns true only after PayloadType was assigned, so an unset tag is left off the wire
		/// and readers see the default from the getter.
		/// </summary>
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = default(ProtoCHPayloadType?);

		[ProtoMember(2, IsRequired = true, Name = @"ctidTraderAccountId", DataFormat = DataFormat.TwosComplement)]
		public long CtidTraderAccountId { get; set; }

		/// <summary>
		/// Required like the account id, so it is written even when empty.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name = @"shareWith", DataFormat = DataFormat.Default)]
		public string ShareWith { get; set; }

		uint IHasPayloadType.PayloadType => (uint)(this.PayloadType as ProtoCHPayloadType? ?? ProtoCHPayloadType.CH_SHARE_ACCOUNT_ACCESS_REQ);

		public void Log(IProtoLogBuilder builder)
		{
			builder
				.Property(CtidTraderAccountId, nameof(CtidTraderAccountId))
				.Property(ShareWith, nameof(ShareWith))
				;
		}
	}
}
