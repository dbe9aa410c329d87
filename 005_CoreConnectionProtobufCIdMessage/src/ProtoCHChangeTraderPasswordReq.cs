/*
 * Request message that carries a trader account id and a password hash, serialized with
 * protobuf-net. Fields 2 and 5 are required, so they are always written. Field 1, the payload
 * type, is written only after it has been set. Log passes the id to the builder and sends the hash
 * through SecureProperty.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract()]
    public class ProtoCHChangeTraderPasswordReq : IExtensible, IHasPayloadType, ILoggableProtoObject
	{
		/// <summary>
		/// Holds unknown fields met during deserialization. GetExtensionObject creates this store
		/// lazily when createIfMissing is true.
		/// </summary>
		private IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
		}
		private ProtoCHPayloadType? __pbn__PayloadType;

		[ProtoMember(1, Name = "payloadType")]
		[DefaultValue(ProtoCHPayloadType.CH_CHANGE_TRADER_PASSWORD_REQ)]
		public ProtoCHPayloadType PayloadType
		{
			get
			{
				return this.__pbn__PayloadType ?? ProtoCHPayloadType.CH_CHANGE_TRADER_PASSWORD_REQ;
			}
			set
			{
				this.__pbn__PayloadType = new ProtoCHPayloadType?(value);
			}
		}
		/// <summary>
		/// protobuf-net finds this method by naming convention. PayloadType reads as the request
		/// constant even when unset, but field 1 goes on the wire only once the setter has run.
		/// </summary>
		public bool ShouldSerializePayloadType()
		{
			return this.__pbn__PayloadType != null;
		}
		public void ResetPayloadType()
		{
			this.__pbn__PayloadType = null;
		}

		[ProtoMember(2, Name = "ctidTraderAccountId", IsRequired = true)]
		public long CtidTraderAccountId { get; set; }

		[ProtoMember(5, Name = "passwordHash", IsRequired = true)]
		public string PasswordHash { get; set; }

		uint IHasPayloadType.PayloadType => (uint)PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
			protoLogger.Property(CtidTraderAccountId, nameof(CtidTraderAccountId))
					   .SecureProperty(PasswordHash, nameof(PasswordHash));
		}
	}
}
