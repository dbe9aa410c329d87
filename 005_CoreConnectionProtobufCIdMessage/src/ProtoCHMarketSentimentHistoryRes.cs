/*
 * Returns a page of sentiment history as a repeated list of nested entries, each pairing a
 * buy-sentiment value with a UTC timestamp. A required flag reports whether more entries exist
 * beyond this reply. The outer message logs the flag and hands the list to ListProperty. Each
 * entry logs itself and formats its timestamp through TimestampProperty.
 */
namespace Core.Connection.Protobuf.CId.Messages
{
	using Core.Connection.Protobuf.Common;
	using ProtoBuf;
	using System.Collections.Generic;
	using System.ComponentModel;

	[ProtoContract]
	public class ProtoCHMarketSentimentHistoryRes : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
	{
		private global::ProtoBuf.IExtension __pbn__extensionData;
		private ProtoCHPayloadType? __pbn__PayloadType;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
		}

		[ProtoMember(1, Name = @"payloadType")]
		[DefaultValue(ProtoCHPayloadType.CH_MARKET_SENTIMENT_HISTORY_RES)]
		public ProtoCHPayloadType PayloadType
		{
			get
			{
				return __pbn__PayloadType ?? ProtoCHPayloadType.CH_MARKET_SENTIMENT_HISTORY_RES;
			}
			set
			{
				__pbn__PayloadType = value;
			}
		}

		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

		public void ResetPayloadType() => __pbn__PayloadType = null;
		/// <summary>
		/// Nested message for a single history point; it has no payload type because it travels
		/// only inside the History list.
		/// </summary>
		[ProtoContract]
		public class ProtoCHMarketSentimentHistory : global::ProtoBuf.IExtensible, ILoggableProtoObject
		{
			private global::ProtoBuf.IExtension __pbn__extensionData;

			global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{
				return global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
			}

			[ProtoMember(1, Name = @"buySentiment", IsRequired = true)]
			public double BuySentiment { get; set; }

			[ProtoMember(2, Name = @"utcSentimentTimestamp", IsRequired = true)]
			public long UtcSentimentTimestamp { get; set; }

			public void Log(IProtoLogBuilder builder)
			{
				builder
					.Property(BuySentiment, nameof(BuySentiment))
					.TimestampProperty(UtcSentimentTimestamp, nameof(UtcSentimentTimestamp));
			}
		}


		[global::ProtoBuf.ProtoMember(2, Name = @"history")]
		public List<ProtoCHMarketSentimentHistory> History { get; } = new List<ProtoCHMarketSentimentHistory>();

		[global::ProtoBuf.ProtoMember(3, Name = @"hasMore", IsRequired = true)]
		public bool HasMore
		{ get; set; }

		public void Log(IProtoLogBuilder builder)
		{
			builder
				.Property(HasMore, nameof(HasMore))
				.ListProperty(History, nameof(History));
		}

		uint IHasPayloadType.PayloadType => checked((uint)(int)PayloadType);
	}
}
