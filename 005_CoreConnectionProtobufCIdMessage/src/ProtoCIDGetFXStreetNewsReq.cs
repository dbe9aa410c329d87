/*
 * Builds a protobuf-net request for FXStreet news data in which every field is optional. Each
 * field has a nullable backing field, a getter that substitutes a fallback, and a
 * ShouldSerialize/Reset pair. The fallbacks are "" for strings, 0 for Amount, the enum zero for
 * FeedType and CID_GET_FXSTREETNEWS_DATA_REQ for PayloadType. protobuf-net consults the
 * ShouldSerialize methods, so only assigned fields reach the wire, and Log reports each field with
 * its set flag.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages
{
	[ProtoContract]
	public class ProtoCIDGetFXStreetNewsReq : IExtensible, ILoggableProtoObject, IHasPayloadType
	{
		private IExtension __pbn__extensionData;

		private ProtoCHPayloadType? __pbn__PayloadType;

		/// <summary>
		/// Null means unset; any assigned string, including "", counts as set.
		/// </summary>
		private string __pbn__Symbol;

		private string __pbn__Country;

		private int? __pbn__Amount;

		private ProtoCIDFXStreetNewsFeed? __pbn__FeedType;

		private string __pbn__NewsId;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
		}

		[ProtoMember(1, Name = "payloadType")]
		[DefaultValue(ProtoCHPayloadType.CID_GET_FXSTREETNEWS_DATA_REQ)]
		public ProtoCHPayloadType PayloadType
		{
			get
			{
				ProtoCHPayloadType? __pbn__PayloadType = this.__pbn__PayloadType;
				return !__pbn__PayloadType.HasValue ? ProtoCHPayloadType.CID_GET_FXSTREETNEWS_DATA_REQ : __pbn__PayloadType.GetValueOrDefault();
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

		[DefaultValue("")]
		[ProtoMember(2, Name = "symbol")]
		public string Symbol
		{
			get
			{
				// Callers never see null here: an unset Symbol reads as "".
				return this.__pbn__Symbol ?? "";
			}
			set
			{
				this.__pbn__Symbol = value;
			}
		}

		/// <summary>
		/// Setting Symbol = "" makes this true and writes an empty string for field 2. Leaving it
		/// unset writes nothing, although both cases read back as "". Assigning null through the
		/// setter has the same effect as ResetSymbol.
		/// </summary>
		public bool ShouldSerializeSymbol()
		{
			return this.__pbn__Symbol != null;
		}

		public void ResetSymbol()
		{
			this.__pbn__Symbol = null;
		}

		[DefaultValue("")]
		[ProtoMember(3, Name = "country")]
		public string Country
		{
			get
			{
				return this.__pbn__Country ?? "";
			}
			set
			{
				this.__pbn__Country = value;
			}
		}

		public bool ShouldSerializeCountry()
		{
			return this.__pbn__Country != null;
		}

		public void ResetCountry()
		{
			this.__pbn__Country = null;
		}

		[ProtoMember(4, Name = "amount")]
		public int Amount
		{
			get
			{
				int? __pbn__Amount = this.__pbn__Amount;
				// Unset reads as 0, so callers cannot tell an unset Amount from an explicit 0
				// without calling ShouldSerializeAmount.
				return !__pbn__Amount.HasValue ? 0 : __pbn__Amount.GetValueOrDefault();
			}
			set
			{
				this.__pbn__Amount = new int?(value);
			}
		}

		public bool ShouldSerializeAmount()
		{
			return this.__pbn__Amount != null;
		}

		public void ResetAmount()
		{
			this.__pbn__Amount = null;
		}

		[ProtoMember(5, Name = "feedType")]
		[DefaultValue(ProtoCIDFXStreetNewsFeed.GENERAL_FEED)]
		public ProtoCIDFXStreetNewsFeed FeedType
		{
			get
			{
				// Returns the enum's zero value when unset, through GetValueOrDefault.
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
		/// Like Symbol and Country, NewsId treats null as unset and "" as a real value.
		/// </summary>
		[ProtoMember(6, Name = "newsId")]
		[DefaultValue("")]
		public string NewsId
		{
			get
			{
				return this.__pbn__NewsId ?? "";
			}
			set
			{
				this.__pbn__NewsId = value;
			}
		}

		public bool ShouldSerializeNewsId()
		{
			return this.__pbn__NewsId != null;
		}

		public void ResetNewsId()
		{
			this.__pbn__NewsId = null;
		}

		/// <summary>
		/// Numeric form of PayloadType for code that reads message kinds through IHasPayloadType.
		/// It follows the getter, so an unset field still gives the CID_GET_FXSTREETNEWS_DATA_REQ
		/// value.
		/// </summary>
		uint IHasPayloadType.PayloadType => (uint)PayloadType;

		public void Log(IProtoLogBuilder builder)
		{
			// Fields are logged in alphabetical name order, each with its ShouldSerialize result;
			// PayloadType is left out.
			builder.Property<int>(Amount, ShouldSerializeAmount(), "Amount").Property<string>(Country, ShouldSerializeCountry(), "Country").Property<ProtoCIDFXStreetNewsFeed>(FeedType, ShouldSerializeFeedType(), "FeedType")
				.Property<string>(NewsId, ShouldSerializeNewsId(), "NewsId")
				.Property<string>(Symbol, ShouldSerializeSymbol(), "Symbol");
		}
	}
}
