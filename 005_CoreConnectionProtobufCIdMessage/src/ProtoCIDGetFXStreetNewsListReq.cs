/*
 * Builds a protobuf-net request for a list of FXStreet news items. Two required fields, ReturnData
 * and UrlImageSize, are always written. PayloadType, MinPublicationDate and FeedType sit in
 * nullable backing fields, so each is written only when explicitly set. Getters hide the null by
 * returning a fallback, and ShouldSerialize/Reset pairs let protobuf-net and callers tell set from
 * unset.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages
{
	[ProtoContract]
	public class ProtoCIDGetFXStreetNewsListReq : IExtensible, ILoggableProtoObject, IHasPayloadType
	{
		private IExtension __pbn__extensionData;

		private ProtoCHPayloadType? __pbn__PayloadType;

		/// <summary>
		/// Null marks an unset date. The getter then returns 0, but 0 is written only if it was
		/// assigned explicitly.
		/// </summary>
		private long? __pbn__MinPublicationDate;

		private ProtoCIDFXStreetNewsFeed? __pbn__FeedType;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
		}

		[ProtoMember(1, Name = "payloadType")]
		[DefaultValue(ProtoCHPayloadType.CID_GET_FXSTREETNEWS_LIST_REQ)]
		public ProtoCHPayloadType PayloadType
		{
			get
			{
				ProtoCHPayloadType? __pbn__PayloadType = this.__pbn__PayloadType;
				return !__pbn__PayloadType.HasValue ? ProtoCHPayloadType.CID_GET_FXSTREETNEWS_LIST_REQ : __pbn__PayloadType.GetValueOrDefault();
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
		/// IsRequired makes protobuf-net write this field on every serialization, even when it
		/// holds its default value.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = "returnData")]
		public ProtoCIDFXStreetNewsReturnData ReturnData
		{
			get;
			set;
		}

		[ProtoMember(3, IsRequired = true, Name = "urlImageSize")]
		public ProtoCIDFXStreetNewsUrlImageSize UrlImageSize
		{
			get;
			set;
		}

		/// <summary>
		/// A fresh request reads MinPublicationDate as 0 and omits field 4. After
		/// MinPublicationDate = 0 the value reads the same, but ShouldSerializeMinPublicationDate
		/// returns true and field 4 is sent.
		/// </summary>
		[ProtoMember(4, Name = "minPublicationDate")]
		public long MinPublicationDate
		{
			get
			{
				long? __pbn__MinPublicationDate = this.__pbn__MinPublicationDate;
				return (!__pbn__MinPublicationDate.HasValue) ? 0L : __pbn__MinPublicationDate.GetValueOrDefault();
			}
			set
			{
				this.__pbn__MinPublicationDate = new long?(value);
			}
		}

		public bool ShouldSerializeMinPublicationDate()
		{
			return this.__pbn__MinPublicationDate != null;
		}

		public void ResetMinPublicationDate()
		{
			this.__pbn__MinPublicationDate = null;
		}

		[ProtoMember(5, Name = "feedType")]
		[DefaultValue(ProtoCIDFXStreetNewsFeed.GENERAL_FEED)]
		public ProtoCIDFXStreetNewsFeed FeedType
		{
			get
			{
				// When unset, this returns default(ProtoCIDFXStreetNewsFeed), the enum's zero
				// value, through GetValueOrDefault.
				return this.__pbn__FeedType.GetValueOrDefault();
			}
			set
			{
				this.__pbn__FeedType = new ProtoCIDFXStreetNewsFeed?(value);
			}
		}

		public bool ShouldSerializeFeedType()
		{
			return this.__pbn__FeedType != null;
		}

		public void ResetFeedType()
		{
			this.__pbn__FeedType = null;
		}

		/// <summary>
		/// Exposes the message kind as its numeric value. An unset PayloadType still yields the
		/// CID_GET_FXSTREETNEWS_LIST_REQ number through the getter's fallback.
		/// </summary>
		uint IHasPayloadType.PayloadType => (uint)PayloadType;

		public void Log(IProtoLogBuilder builder)
		{
			// Optional fields pass their ShouldSerialize result alongside the value, so the log
			// can tell unset from explicitly set. The two required fields pass only their value.
			builder.Property<ProtoCIDFXStreetNewsFeed>(FeedType, ShouldSerializeFeedType(), "FeedType").Property<long>(MinPublicationDate, ShouldSerializeMinPublicationDate(), "MinPublicationDate").Property<ProtoCIDFXStreetNewsReturnData>(ReturnData, "ReturnData")
				.Property<ProtoCIDFXStreetNewsUrlImageSize>(UrlImageSize, "UrlImageSize");
		}
	}
}
