/*
 * Describes a buy-sentiment reading for one symbol at a UTC timestamp. Fields 2 to 4 are required,
 * so each is written even when it holds the default. The payload type falls back to this event's
 * type when it was never set, and Log records the symbol and the sentiment value.
 */
namespace Core.Connection.Protobuf.CId.Messages
{
	using Core.Connection.Protobuf.Common;
	using ProtoBuf;
	using System.ComponentModel;

	[global::ProtoBuf.ProtoContract()]
	public class ProtoCHMarketSentimentEvent : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject
	{
		private global::ProtoBuf.IExtension __pbn__extensionData;
		/// <summary>
		/// Null means unset: the getter then returns the event type, and ShouldSerializePayloadType
		/// keeps field 1 off the wire.
		/// </summary>
		private ProtoCHPayloadType? __pbn__PayloadType;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
		}

		[global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
		[global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_MARKET_SENTIMENT_EVENT)]
		public ProtoCHPayloadType PayloadType
		{
			get
			{
				return __pbn__PayloadType ?? ProtoCHPayloadType.CH_MARKET_SENTIMENT_EVENT;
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

		[global::ProtoBuf.ProtoMember(3, Name = @"buySentiment", IsRequired = true)]
		public double BuySentiment { get; set; }

		[global::ProtoBuf.ProtoMember(4, Name = @"utcSentimentTimestamp", IsRequired = true)]
		public long UtcSentimentTimestamp { get; set; }

		public void Log(IProtoLogBuilder protoLogger)
		{
			// Only the symbol and the sentiment are logged; the timestamp is not passed to the
			// builder.
			protoLogger
				.Property(SymbolName, nameof(SymbolName))
				.Property(BuySentiment, nameof(BuySentiment));
		}

		uint IHasPayloadType.PayloadType => checked((uint)(int)PayloadType);
	}
}
