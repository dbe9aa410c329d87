/*
 * Defines a protobuf-net request message that carries only its payload type and no further data.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoServerTimeReq: IExtensible, IHasPayloadType
    {
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        private IExtension __pbn__extensionData;

        private ProtoCSPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_SERVER_TIME_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            // When unset, the getter returns this request's own code, so a new instance needs no
            // field set to identify itself.
            get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_SERVER_TIME_REQ; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        uint IHasPayloadType.PayloadType => (uint) PayloadType;
    }
}
