/*
 * Protobuf-net response message that returns a token string in field 2 next to its payload type
 * tag; logging hands the token to SecureProperty, and no other field is logged.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract()]
    public class ProtoManagerGetTraderAuthTokenRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_MANAGER_GET_TRADER_AUTH_TOKEN_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_MANAGER_GET_TRADER_AUTH_TOKEN_RES;
            set => __pbn__PayloadType = value;
        }

        /// <summary>
        /// Required field with no nullable backing, so it has no ShouldSerialize or Reset pair; an
        /// unset instance holds null here.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"token")]
        public string Token { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            // The dot trails the receiver instead of leading the next line, but this is still one
            // call on the builder.
            builder.
                SecureProperty(Token, nameof(Token));
        }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        private IExtension __pbn__extensionData;
        /// <summary>
        /// Protobuf-net creates this extension storage on demand when unrecognised fields arrive.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        private ProtoCSPayloadType? __pbn__PayloadType;
    }
}
