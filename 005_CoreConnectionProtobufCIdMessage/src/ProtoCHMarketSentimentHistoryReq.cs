/*
 * Requests sentiment history for one symbol, with a period setting and two timestamps that bound
 * the range. All four data fields are required, so each is written even when left at its default.
 * The payload type field is written only if it was explicitly set.
 */
namespace Core.Connection.Protobuf.CId.Messages
{
	using Core.Connection.Protobuf.Common;
	using ProtoBuf;
	using System.ComponentModel;

	[ProtoContract]
	public class ProtoCHMarketSentimentHistoryReq : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
	{
		private global::ProtoBuf.IExtension __pbn__extensionData;
		private ProtoCHPayloadType? __pbn__PayloadType;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
		}

		[ProtoMember(1, Name = @"payloadType")]
		[DefaultValue(ProtoCHPayloadType.CH_MARKET_SENTIMENT_HISTORY_REQ)]
		public ProtoCHPayloadType PayloadType
		{
			get
			{
				return __pbn__PayloadType ?? ProtoCHPayloadType.CH_MARKET_SENTIMENT_HISTORY_REQ;
			}
			set
			{
				__pbn__PayloadType = value;
			}
		}

		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

		public void ResetPayloadType() => __pbn__PayloadType = null;

		[ProtoMember(2, Name = @"symbolName", IsRequired = true)]
		public string SymbolName { get; set; }

		[ProtoMember(3, Name = @"period", IsRequired = true)]
		public ProtoCHSentimentPeriodType Period { get; set; } = ProtoCHSentimentPeriodType.M1;

		[ProtoMember(4, Name = @"fromTimestamp", IsRequired = true)]
		public long FromTimestamp { get; set; }

		[ProtoMember(5, Name = @"toTimestamp", IsRequired = true)]
		public long ToTimestamp { get; set; }

		public void Log(IProtoLogBuilder builder)
		{
			// The two timestamps go through TimestampProperty, while the period and the symbol use
			// the plain Property overloads.
			builder
				.TimestampProperty(FromTimestamp, nameof(FromTimestamp))
				.Property(Period, nameof(Period))
				.Property(SymbolName, nameof(SymbolName))
				.TimestampProperty(ToTimestamp, nameof(ToTimestamp));
		}

		uint IHasPayloadType.PayloadType => checked((uint)(int)PayloadType);
	}
}
