/*
 * A protobuf-net request whose only member is its payload type, PROTO_LIGHT_GROUP_LIST_REQ, so the
 * type alone makes up its content.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoLightGroupListReq : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;

        [ProtoMember(1, Name = "payloadType"), DefaultValue(ProtoCSPayloadType.PROTO_LIGHT_GROUP_LIST_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            // Falls back to PROTO_LIGHT_GROUP_LIST_REQ when nothing was assigned or decoded, so
            // IHasPayloadType always has a value to cast.
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_LIGHT_GROUP_LIST_REQ;
            set => __pbn__PayloadType = value;
        }

        /// <summary>
        /// protobuf-net calls this to decide whether to write field 1. After ResetPayloadType it
        /// returns false and the field is left out, while the getter still returns the default.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
