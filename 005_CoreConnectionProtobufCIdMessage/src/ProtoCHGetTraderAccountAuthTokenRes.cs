/*
 * Response message carrying an auth token string in required field 2, serialized with
 * protobuf-net. The payload type reads as CH_GET_TRADER_ACCOUNT_AUTH_TOKEN_RES when unset and is
 * written only after it is assigned.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract()]
    public class ProtoCHGetTraderAccountAuthTokenRes : IExtensible, IHasPayloadType, ILoggableProtoObject
	{
		private IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
		}
		private ProtoCHPayloadType? __pbn__PayloadType;

		[ProtoMember(1, Name = "payloadType")]
		[DefaultValue(ProtoCHPayloadType.CH_GET_TRADER_ACCOUNT_AUTH_TOKEN_RES)]
		public ProtoCHPayloadType PayloadType
		{
			get
			{
				return this.__pbn__PayloadType ?? ProtoCHPayloadType.CH_GET_TRADER_ACCOUNT_AUTH_TOKEN_RES;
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
		/// An auto-property with no fallback, so AuthToken stays null until it is assigned or
		/// deserialized.
		/// </summary>
		[ProtoMember(2, Name = "authToken", IsRequired = true)]
		public string AuthToken { get; set; }

		uint IHasPayloadType.PayloadType => (uint)PayloadType;

        /// <summary>
        /// The token is the only logged field, and it goes through SecureProperty instead of
        /// Property.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
			protoLogger.SecureProperty(AuthToken, nameof(AuthToken));
        }
    }
}
