/*
 * Defines the protobuf-net reply that carries a single ProtoLegalEntity for a get-by-id request.
 * The payload type falls back to the matching response constant and is written only when set.
 * IHasPayloadType exposes it as a uint, and Log hands the entity to the builder.
 */
using Core.Framework.Extension;
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{
	[ProtoContract]
	public class ProtoGetLegalEntityByIdRes : IExtensible, IHasPayloadType, ILoggableProtoObject
	{
		#region IExtended implementation
		private IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}
		#endregion

		private ProtoCSPayloadType? __pbn__PayloadType;

		[ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_GET_LEGAL_ENTITY_BY_ID_RES)]
		public ProtoCSPayloadType PayloadType
		{
			get
			{
				var value = __pbn__PayloadType;
				// When nothing was assigned, the getter yields the get-by-id response constant, so
				// a reply built without setting the payload type still reports the right type.
				return value != null ? value.GetValueOrDefault() : ProtoCSPayloadType.PROTO_GET_LEGAL_ENTITY_BY_ID_RES;
			}
			set { __pbn__PayloadType = value; }
		}

		public bool ShouldSerializePayloadType()
		{
			return __pbn__PayloadType != null;
		}

		public void ResetPayloadType()
		{
			__pbn__PayloadType = null;
		}

		/// <summary>
		/// Marked required but is a reference type with no initializer, so it is null until
		/// assigned, and Log receives it as it is.
		/// </summary>
		[ProtoMember(2, Name = "legalEntity", IsRequired = true)]
		public ProtoLegalEntity LegalEntity { get; set; }

		uint IHasPayloadType.PayloadType => (uint)PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger
                .Property(LegalEntity, "LegalEntity");
        }
    }
}
