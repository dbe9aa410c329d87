/*
 * Defines the protobuf-net request that asks for one legal entity by its id. Besides the payload
 * type it carries only the required legal entity id. The payload type falls back to the get-by-id
 * request constant and is written only when set explicitly. IHasPayloadType gives the payload type
 * as a uint, and Log records the id.
 */
using Core.Framework.Extension;
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoGetLegalEntityByIdReq : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        #region IExtended implementation
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }
        #endregion

        private ProtoCSPayloadType? __pbn__PayloadType;

        [ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_GET_LEGAL_ENTITY_BY_ID_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get
            {
                var value = __pbn__PayloadType;
                // An unset payload type yields the get-by-id request constant. ResetPayloadType
                // restores that state and also stops the field from being written.
                return value != null ? value.GetValueOrDefault() : ProtoCSPayloadType.PROTO_GET_LEGAL_ENTITY_BY_ID_REQ;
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
        /// Required and always written, so an unassigned id goes out as 0.
        /// </summary>
        [ProtoMember(2, Name = "legalEntityId", IsRequired = true)]
        public long LegalEntityId { get; set; }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger
                .Property(LegalEntityId, "LegalEntityId");
        }
    }
}
