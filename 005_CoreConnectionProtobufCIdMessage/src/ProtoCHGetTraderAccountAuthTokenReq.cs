/*
 * Request message asking for an auth token for one trader account, identified by id, serialized
 * with protobuf-net. Only the id is logged.
 */
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract()]
    public class ProtoCHGetTraderAccountAuthTokenReq : IExtensible, IHasPayloadType, ILoggableProtoObject
	{
		private IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
		}
		/// <summary>
		/// Nullable so that the payload type is written only after explicit assignment.
		/// ShouldSerializePayloadType checks this field and ResetPayloadType clears it, and the
		/// getter falls back to CH_GET_TRADER_ACCOUNT_AUTH_TOKEN_REQ.
		/// </summary>
		private ProtoCHPayloadType? __pbn__PayloadType;

		[ProtoMember(1, Name = "payloadType")]
		[DefaultValue(ProtoCHPayloadType.CH_GET_TRADER_ACCOUNT_AUTH_TOKEN_REQ)]
		public ProtoCHPayloadType PayloadType
		{
			get
			{
				return this.__pbn__PayloadType ?? ProtoCHPayloadType.CH_GET_TRADER_ACCOUNT_AUTH_TOKEN_REQ;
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
		/// Required, so protobuf-net writes the id even when it is 0.
		/// </summary>
		[ProtoMember(2, Name = "ctidTraderAccountId", IsRequired = true)]
		public long CtidTraderAccountId { get; set; }
		/// <summary>
		/// Casts the enum to its numeric value for IHasPayloadType.
		/// </summary>
		uint IHasPayloadType.PayloadType => (uint)PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
			protoLogger.Property(CtidTraderAccountId, nameof(CtidTraderAccountId));
		}
	}
}
