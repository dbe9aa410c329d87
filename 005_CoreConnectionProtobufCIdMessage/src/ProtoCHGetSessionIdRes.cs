/*
 * Carries a session id and a hub id in reply to the session id request. Field 1 falls back to this
 * response's payload type when unset, and Log writes both strings for diagnostics.
 */
namespace Core.Connection.Protobuf.CId.Messages
{
	using Core.Connection.Protobuf.Common;
	using ProtoBuf;
	using System.ComponentModel;

	[global::ProtoBuf.ProtoContract()]
	public class ProtoCHGetSessionIdRes : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject
	{
		private global::ProtoBuf.IExtension __pbn__extensionData;
		private ProtoCHPayloadType? __pbn__PayloadType;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
		}

		[global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
		[global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_GET_SESSION_ID_RES)]
		public ProtoCHPayloadType PayloadType
		{
			get
			{
				return __pbn__PayloadType ?? ProtoCHPayloadType.CH_GET_SESSION_ID_RES;
			}
			set
			{
				__pbn__PayloadType = value;
			}
		}

		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

		public void ResetPayloadType() => __pbn__PayloadType = null;

		/// <summary>
		/// IsRequired makes protobuf-net write this field on every serialization, even when it
		/// holds the default.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name = @"sessionId", IsRequired = true)]
		public string SessionId { get; set; }

		[global::ProtoBuf.ProtoMember(3, Name = @"cHubId", IsRequired = true)]
		public string CHubId { get; set; }

		public void Log(IProtoLogBuilder protoLogger)
		{
			protoLogger
				.Property(SessionId, nameof(SessionId))
				.Property(CHubId, "cHubId");
		}

		/// <summary>
		/// Checked cast, so a negative enum value throws OverflowException.
		/// </summary>
		uint IHasPayloadType.PayloadType => checked((uint)(int)PayloadType);
	}
}
