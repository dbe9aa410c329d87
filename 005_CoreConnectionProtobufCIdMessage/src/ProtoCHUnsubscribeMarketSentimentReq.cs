/*
 * Asks to stop market sentiment updates for one symbol and mirrors the subscribe request, with its
 * own payload type constant. The symbol is a required field and the only value that Log records.
 */
namespace Core.Connection.Protobuf.CId.Messages
{
	using Core.Connection.Protobuf.Common;
	using ProtoBuf;
	using System.ComponentModel;

	[global::ProtoBuf.ProtoContract()]
	public class ProtoCHUnsubscribeMarketSentimentReq : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject
	{
		private global::ProtoBuf.IExtension __pbn__extensionData;
		/// <summary>
		/// Null means unset; in that case the getter returns the unsubscribe request type and field
		/// 1 is not serialized.
		/// </summary>
		private ProtoCHPayloadType? __pbn__PayloadType;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
		}

		[global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
		[global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_UNSUBSCRIBE_MARKET_SENTIMENT_REQ)]
		public ProtoCHPayloadType PayloadType
		{
			get
			{
				return __pbn__PayloadType ?? ProtoCHPayloadType.CH_UNSUBSCRIBE_MARKET_SENTIMENT_REQ;
			}
			set
			{
				__pbn__PayloadType = value;
			}
		}

		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

		public void ResetPayloadType() => __pbn__PayloadType = null;

		[global::ProtoBuf.ProtoMember(2, Name = @"symbolName", IsRequired = true)]
		public string SymbolName { get; set; }

		public void Log(IProtoLogBuilder protoLogger)
		{
			protoLogger
				.Property(SymbolName, nameof(SymbolName));
		}

		/// <summary>
		/// Checked conversion to uint for IHasPayloadType; a negative enum value throws
		/// OverflowException.
		/// </summary>
		uint IHasPayloadType.PayloadType => checked((uint)(int)PayloadType);
	}
}
