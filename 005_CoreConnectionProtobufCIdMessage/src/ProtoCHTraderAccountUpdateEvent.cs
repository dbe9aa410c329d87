/*
 * Event message reporting an action on a trader account together with the affected account,
 * serialized with protobuf-net. Both fields are required, and the payload type falls back to
 * CH_TRADER_ACCOUNT_UPDATE_EVENT when unset.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract()]
    public class ProtoCHTraderAccountUpdateEvent : IExtensible, IHasPayloadType, ILoggableProtoObject
	{
		private IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
		}
		private ProtoCHPayloadType? __pbn__PayloadType;

		[ProtoMember(1, Name = "payloadType")]
		[DefaultValue(ProtoCHPayloadType.CH_TRADER_ACCOUNT_UPDATE_EVENT)]
		public ProtoCHPayloadType PayloadType
		{
			get
			{
				return this.__pbn__PayloadType ?? ProtoCHPayloadType.CH_TRADER_ACCOUNT_UPDATE_EVENT;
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
		/// Initialized to LINK_TRADER_ACCOUNT, so a new event carries that action unless it is
		/// changed. Because the field is required, it is always written, whatever its value.
		/// </summary>
		[ProtoMember(2, Name = "action", IsRequired = true)]
		public ProtoCHTraderAccountUpdateAction Action { get; set; } = ProtoCHTraderAccountUpdateAction.LINK_TRADER_ACCOUNT;

		/// <summary>
		/// Unlike Action, this has no initializer and stays null until it is assigned or
		/// deserialized.
		/// </summary>
		[ProtoMember(3, Name = "ctidTraderAccount", IsRequired = true)]
		public ProtoCHCtidTraderAccount CtidTraderAccount { get; set; }

		uint IHasPayloadType.PayloadType => (uint)PayloadType;

        /// <summary>
        /// Logs the action and the nested account. The account's name is passed as a literal that
        /// matches nameof(CtidTraderAccount).
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
			protoLogger.Property(Action, nameof(Action))
					   .Property(CtidTraderAccount, "CtidTraderAccount");
		}
	}
}
