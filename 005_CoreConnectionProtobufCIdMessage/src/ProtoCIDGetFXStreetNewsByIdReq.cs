/*
 * Protobuf-net contract for a request that asks for one news item by NewsId together with a
 * required UrlImageSize value of type ProtoCIDFXStreetNewsUrlImageSize; Log writes both fields.
 */
using ProtoBuf;
using Core.Connection.Protobuf.Common;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages
{
	[ProtoContract()]
	public class ProtoCIDGetFXStreetNewsByIdReq : ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
	{
		private ProtoBuf.IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		private ProtoCHPayloadType? __pbn__PayloadType;
		[ProtoMember(1, IsRequired = false, Name = @"payloadType", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((ProtoCHPayloadType)(ProtoCHPayloadType.CID_GET_FXSTREETNEWS_BY_ID_REQ))]
		public ProtoCHPayloadType PayloadType
		{
			// When field 1 was never set, this returns the request's own type code, so callers
			// reading the property never see an absent tag.
			get { return __pbn__PayloadType ?? (ProtoCHPayloadType)(ProtoCHPayloadType.CID_GET_FXSTREETNEWS_BY_ID_REQ); }
			set { __pbn__PayloadType = value; }
		}
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = default(ProtoCHPayloadType?);

		[ProtoMember(2, IsRequired = true, Name = @"newsId", DataFormat = DataFormat.Default)]
		public string NewsId { get; set; }

		/// <summary>
		/// Encoded as a TwosComplement varint; being required, it is written even when it holds the
		/// type's zero value.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name = @"urlImageSize", DataFormat = DataFormat.TwosComplement)]
		public ProtoCIDFXStreetNewsUrlImageSize UrlImageSize { get; set; }

		public void Log(IProtoLogBuilder builder)
		{
			builder
				.Property(NewsId, nameof(NewsId))
				.Property(UrlImageSize, nameof(UrlImageSize))
				;
		}

		uint IHasPayloadType.PayloadType => (uint)(this.PayloadType as ProtoCHPayloadType? ?? ProtoCHPayloadType.CID_GET_FXSTREETNEWS_BY_ID_REQ);
	}
}
