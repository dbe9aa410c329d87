/*
 * Defines the protobuf-net reply to a legal entity list request, holding the entities as a
 * repeated field. The list exists from construction and has no setter, so deserialization and
 * callers add to it, and an empty list means there are no entities. The payload type falls back to
 * the list response constant, is written only when set, and is exposed as a uint. Log passes the
 * list to ListProperty.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoGetLegalEntityListRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        #region IExtended implementation
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }
        #endregion

        private ProtoCSPayloadType? __pbn__PayloadType;

        [ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_GET_LEGAL_ENTITY_LIST_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get
            {
                var value = __pbn__PayloadType;
                return value != null ? value.GetValueOrDefault() : ProtoCSPayloadType.PROTO_GET_LEGAL_ENTITY_LIST_RES;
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

        [ProtoMember(2, Name = "legalEntity")]
        public List<ProtoLegalEntity> LegalEntity { get; } = new List<ProtoLegalEntity>();

        public void Log(IProtoLogBuilder builder)
        {
            builder
                .ListProperty(LegalEntity, "LegalEntity");
        }

        /// <summary>
        /// Casts the payload enum to uint, giving the list response constant when it was never set.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
