/*
 * Declares the trader logout request, a message with no content beyond its payload type. Tag 1
 * falls back to PROTO_TRADER_LOGOUT_REQ when unset and is then left out of the encoding. Unknown
 * fields are kept so they are written back out, and IHasPayloadType exposes the type as uint
 * through a checked conversion.
 */
using System.ComponentModel;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    using global::ProtoBuf;

    [global::ProtoBuf.ProtoContract()]
    public class ProtoTraderLogoutReq : global::ProtoBuf.IExtensible, global::Core.Connection.Protobuf.Common.IHasPayloadType
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_TRADER_LOGOUT_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_TRADER_LOGOUT_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// A payload-type value outside uint range throws OverflowException instead of wrapping.
        /// </summary>
        uint global::Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
