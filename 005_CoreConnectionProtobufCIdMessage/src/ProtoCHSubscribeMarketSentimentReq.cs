/*
 * Asks to subscribe to market sentiment for one symbol, which is named in a required string field.
 * The payload type falls back to this request's constant when unset, and Log records only the
 * symbol name.
 */
namespace Core.Connection.Protobuf.CId.Messages
{
	using Core.Connection.Protobuf.Common;
	using ProtoBuf;
	using System.ComponentModel;

	[global::ProtoBuf.ProtoContract()]
	public class ProtoCHSubscribeMarketSentimentReq : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject
	{
		private global::ProtoBuf.IExtension __pbn__extensionData;
		private ProtoCHPayloadType? __pbn__PayloadType;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
		}

		[global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
		[global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_SUBSCRIBE_MARKET_SENTIMENT_REQ)]
		public ProtoCHPayloadType PayloadType
		{
			get
			{
				return __pbn__PayloadType ?? ProtoCHPayloadType.CH_SUBSCRIBE_MARKET_SENTIMENT_REQ;
			}
			set
			{
				__pbn__PayloadType = value;
			}
		}

		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

		public void ResetPayloadType() => __pbn__PayloadType = null;

		/// <summary>
		/// Required, so protobuf-net emits this field on each serialization of the request.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name = @"symbolName", IsRequired = true)]
		public string SymbolName { get; set; }

		/// <summary>
		/// Checked cast: an enum value below zero throws OverflowException rather than wrapping to
		/// a large uint.
		/// </summary>
		uint IHasPayloadType.PayloadType => checked((uint)(int)PayloadType);

		public void Log(IProtoLogBuilder protoLogger)
		{
			protoLogger
				.Property(SymbolName, nameof(SymbolName));
		}
	}
}
