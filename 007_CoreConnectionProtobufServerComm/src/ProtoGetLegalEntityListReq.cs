/*
 * Defines the protobuf-net request for the list of legal entities; it has no fields of its own
 * beyond the payload type. That type falls back to the list request constant and is written only
 * when set explicitly through the nullable backing field. It is exposed as a uint through
 * IHasPayloadType. Unlike the other messages here, this class does not implement
 * ILoggableProtoObject and has no Log method.
 */
using Core.Framework.Extension;
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoGetLegalEntityListReq : IExtensible, IHasPayloadType
    {
        #region IExtended implementation
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }
        #endregion

        private ProtoCSPayloadType? __pbn__PayloadType;

        [ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_GET_LEGAL_ENTITY_LIST_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get
            {
                var value = __pbn__PayloadType;
                return value != null ? value.GetValueOrDefault() : ProtoCSPayloadType.PROTO_GET_LEGAL_ENTITY_LIST_REQ;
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
        /// Gives the list request constant when nothing was set, so even an empty instance reports
        /// its message type.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
