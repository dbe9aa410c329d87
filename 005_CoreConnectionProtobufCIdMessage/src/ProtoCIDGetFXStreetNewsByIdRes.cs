/*
 * Protobuf-net contract for the reply to the by-id request; field 2 holds one ProtoCIDFXStreetNews
 * object and is optional, and Log hands that object to the builder as a single property.
 */
using ProtoBuf;
using Core.Connection.Protobuf.Common;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages
{
	[ProtoContract()]
	public class ProtoCIDGetFXStreetNewsByIdRes : ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
	{
		private ProtoBuf.IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		private ProtoCHPayloadType? __pbn__PayloadType;
		[ProtoMember(1, IsRequired = false, Name = @"payloadType", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((ProtoCHPayloadType)(ProtoCHPayloadType.CID_GET_FXSTREETNEWS_BY_ID_RES))]
		public ProtoCHPayloadType PayloadType
		{
			get { return __pbn__PayloadType ?? (ProtoCHPayloadType)(ProtoCHPayloadType.CID_GET_FXSTREETNEWS_BY_ID_RES); }
			set { __pbn__PayloadType = value; }
		}
		public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
		public void ResetPayloadType() => __pbn__PayloadType = default(ProtoCHPayloadType?);

		/// <summary>
		/// Optional reference field: it stays null when the reply lacks field 2, and a null value
		/// is not written, so readers must check it before use.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = @"fxStreetNews", DataFormat = DataFormat.Default)]
		public ProtoCIDFXStreetNews FxStreetNews { get; set; }

		public void Log(IProtoLogBuilder builder)
		{
			builder
				.Property(FxStreetNews, nameof(FxStreetNews))
				;
		}

		/// <summary>
		/// Reports the tag numerically: the stored value when assigned, otherwise the reply's own
		/// type code.
		/// </summary>
		uint IHasPayloadType.PayloadType => (uint)(this.PayloadType as ProtoCHPayloadType? ?? ProtoCHPayloadType.CID_GET_FXSTREETNEWS_BY_ID_RES);
	}
}
