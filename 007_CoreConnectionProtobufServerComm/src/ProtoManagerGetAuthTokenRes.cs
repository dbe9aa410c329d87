/*
 * Protobuf-net response message that returns a token string in field 2 next to its payload type
 * tag, and writes itself to a log builder with the token sent through SecureProperty rather than
 * Property.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract()]
    public class ProtoManagerGetAuthTokenRes : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_MANAGER_GET_AUTH_TOKEN_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_MANAGER_GET_AUTH_TOKEN_RES;
            set => __pbn__PayloadType = value;
        }

        /// <summary>
        /// IsRequired makes protobuf-net emit field 2 without a default check; the property has no
        /// default, so it holds null until set.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"token")]
        public string Token { get; set; }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        /// <summary>
        /// Only the token reaches the builder, and only through SecureProperty; PayloadType is not
        /// logged.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger
                .SecureProperty(Token, nameof(Token));
        }

        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        private ProtoCSPayloadType? __pbn__PayloadType;
    }
}
