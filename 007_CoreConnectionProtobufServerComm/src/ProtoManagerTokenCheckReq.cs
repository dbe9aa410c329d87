/*
 * Protobuf-net request message that carries a token string in field 2 with its payload type tag,
 * and exposes the token to logging only through SecureProperty.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract()]
    public class ProtoManagerTokenCheckReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_MANAGER_TOKEN_CHECK_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            // The getter falls back to the request constant when nothing has been assigned.
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_MANAGER_TOKEN_CHECK_REQ;
            set => __pbn__PayloadType = value;
        }

        /// <summary>
        /// Marked IsRequired, so an empty-string token is still written; it is a plain
        /// auto-property with no presence tracking.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"token")]
        public string Token { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            builder
                .SecureProperty(Token, nameof(Token));
        }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        private ProtoCSPayloadType? __pbn__PayloadType;
    }
}
