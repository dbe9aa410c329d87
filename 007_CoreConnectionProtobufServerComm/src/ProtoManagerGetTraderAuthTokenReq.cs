/*
 * Protobuf-net request message that names a trader by a long login in field 2, next to its payload
 * type tag, and logs that login as a plain property.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;


namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract()]
    public class ProtoManagerGetTraderAuthTokenReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_MANAGER_GET_TRADER_AUTH_TOKEN_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_MANAGER_GET_TRADER_AUTH_TOKEN_REQ;
            set => __pbn__PayloadType = value;
        }


        /// <summary>
        /// IsRequired makes protobuf-net emit the login even when it is 0, so a zero login is sent
        /// rather than omitted.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"login")]
        public long Login { get; set; }

        /// <summary>
        /// Login goes through Property rather than SecureProperty, unlike the token fields of the
        /// other messages here.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(Login, nameof(Login));
        }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        private ProtoCSPayloadType? __pbn__PayloadType;
    }
}
