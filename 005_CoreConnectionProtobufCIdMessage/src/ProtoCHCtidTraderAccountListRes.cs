/*
 * Response message listing trader accounts as repeated field 2, serialized with protobuf-net. The
 * payload type falls back to CH_CTID_TRADER_ACCOUNT_LIST_RES when unset and is written only after
 * assignment. Log hands the whole list to the builder's ListProperty.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract()]
    public class ProtoCHCtidTraderAccountListRes : IExtensible, IHasPayloadType, ILoggableProtoObject
	{
		private IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
		}
		private ProtoCHPayloadType? __pbn__PayloadType;

		[ProtoMember(1, Name = "payloadType")]
		[DefaultValue(ProtoCHPayloadType.CH_CTID_TRADER_ACCOUNT_LIST_RES)]
		public ProtoCHPayloadType PayloadType
		{
			get
			{
				return this.__pbn__PayloadType ?? ProtoCHPayloadType.CH_CTID_TRADER_ACCOUNT_LIST_RES;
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

		uint IHasPayloadType.PayloadType => (uint)PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
			// The property name is passed as a string literal, matching what
			// nameof(CtidTraderAccount) would give.
			protoLogger.ListProperty(CtidTraderAccount, "CtidTraderAccount");
		}

        /// <summary>
        /// Created once and exposed without a setter, so protobuf-net adds decoded entries into
        /// this same list. An empty list writes no field 2 entries, and the property never returns
        /// null.
        /// </summary>
        private readonly List<ProtoCHCtidTraderAccount> _ctidTraderAccount = new List<ProtoCHCtidTraderAccount>();
		[ProtoMember(2, Name = "ctidTraderAccount")]
		public List<ProtoCHCtidTraderAccount> CtidTraderAccount
		{
			get { return this._ctidTraderAccount; }
		}
	}
}
