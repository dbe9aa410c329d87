/*
 * Response message that returns the linked trader account as a nested ProtoCHCtidTraderAccount in
 * required field 2, serialized with protobuf-net. Log passes that account to the builder as one
 * property.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract()]
    public class ProtoCHLinkTraderAccountRes : IExtensible, IHasPayloadType, ILoggableProtoObject
	{
		private IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
		}
		/// <summary>
		/// Null until assigned. The getter falls back to CH_LINK_TRADER_ACCOUNT_RES, but field 1 is
		/// written only after explicit assignment.
		/// </summary>
		private ProtoCHPayloadType? __pbn__PayloadType;

		[ProtoMember(1, Name = "payloadType")]
		[DefaultValue(ProtoCHPayloadType.CH_LINK_TRADER_ACCOUNT_RES)]
		public ProtoCHPayloadType PayloadType
		{
			get
			{
				return this.__pbn__PayloadType ?? ProtoCHPayloadType.CH_LINK_TRADER_ACCOUNT_RES;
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
		/// Not initialized, so it stays null until it is assigned or deserialized.
		/// </summary>
		[ProtoMember(2, Name = "ctidTraderAccount", IsRequired = true)]
		public ProtoCHCtidTraderAccount CtidTraderAccount { get; set; }

		/// <summary>
		/// Numeric form of PayloadType. Because of the getter's fallback, this is
		/// CH_LINK_TRADER_ACCOUNT_RES's value when field 1 was never set.
		/// </summary>
		uint IHasPayloadType.PayloadType => (uint)PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
			protoLogger.Property(CtidTraderAccount, nameof(CtidTraderAccount));
        }
    }
}
