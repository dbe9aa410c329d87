/*
 * Response message holding only a payload type, serialized with protobuf-net. Unlike the other
 * messages here, it does not implement ILoggableProtoObject.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract()]
    public class ProtoCHUnlinkTraderAccountRes : IExtensible, IHasPayloadType
	{
		private IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
		}
		/// <summary>
		/// Null until assigned. The getter falls back to CH_UNLINK_TRADER_ACCOUNT_RES, so a new
		/// message reports that type while writing none of its own fields.
		/// </summary>
		private ProtoCHPayloadType? __pbn__PayloadType;

		[ProtoMember(1, Name = "payloadType")]
		[DefaultValue(ProtoCHPayloadType.CH_UNLINK_TRADER_ACCOUNT_RES)]
		public ProtoCHPayloadType PayloadType
		{
			get
			{
				return this.__pbn__PayloadType ?? ProtoCHPayloadType.CH_UNLINK_TRADER_ACCOUNT_RES;
			}
			set
			{
				this.__pbn__PayloadType = new ProtoCHPayloadType?(value);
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
		/// Numeric form for IHasPayloadType, cast from the enum.
		/// </summary>
		uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
