/*
 * Carries FXStreet news items as a repeated field in a protobuf-net response tagged with the
 * CID_GET_FXSTREETNEWS_DATA_RES kind. It has the same shape as the list response and differs only
 * in its default PayloadType.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages
{
	[ProtoContract]
	public class ProtoCIDGetFXStreetNewsRes : IExtensible, ILoggableProtoObject, IHasPayloadType
	{
		private IExtension __pbn__extensionData;

		private ProtoCHPayloadType? __pbn__PayloadType;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
		}

		[ProtoMember(1, Name = "payloadType")]
		[DefaultValue(ProtoCHPayloadType.CID_GET_FXSTREETNEWS_DATA_RES)]
		public ProtoCHPayloadType PayloadType
		{
			get
			{
				ProtoCHPayloadType? __pbn__PayloadType = this.__pbn__PayloadType;
				return !__pbn__PayloadType.HasValue ? ProtoCHPayloadType.CID_GET_FXSTREETNEWS_DATA_RES : __pbn__PayloadType.GetValueOrDefault();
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
		/// Getter-only and initialised at construction, so it is never null and deserialized items
		/// are added into this instance. An empty list sends no field 2 entries.
		/// </summary>
		[ProtoMember(2, Name = "fxStreetNews")]
		public List<ProtoCIDFXStreetNews> FxStreetNews { get; } = new List<ProtoCIDFXStreetNews>();

		/// <summary>
		/// Uses the PayloadType getter, so an unset field still reports
		/// CID_GET_FXSTREETNEWS_DATA_RES.
		/// </summary>
		uint IHasPayloadType.PayloadType => (uint)PayloadType;

		public void Log(IProtoLogBuilder builder)
		{
			// Only the news list is logged.
			builder.ListProperty(FxStreetNews, "FxStreetNews");
		}
	}
}
