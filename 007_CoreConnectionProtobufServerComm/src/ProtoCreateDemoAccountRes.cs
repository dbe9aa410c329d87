/*
 * Carries the successful reply to demo-account creation as a protobuf-net contract. It holds a
 * payload type that falls back to this reply's own type when unset, plus the required login and
 * password hash. Log records the login through Property and sends the password hash through
 * SecureProperty.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoCreateDemoAccountRes : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_CREATE_DEMO_ACCOUNT_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CREATE_DEMO_ACCOUNT_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [ProtoMember(2, Name = @"login", IsRequired = true)]
        public long Login { get; set; }

        /// <summary>
        /// A plain auto-property with no presence tracking; unlike the optional strings elsewhere,
        /// an unset value reads as null.
        /// </summary>
        [ProtoMember(3, Name = @"passwordHash", IsRequired = true)]
        public string PasswordHash { get; set; }

        /// <summary>
        /// The checked cast throws OverflowException on a negative enum value instead of wrapping.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.Property(Login, nameof(Login));
            protoLogger.SecureProperty(PasswordHash, nameof(PasswordHash));
        }
    }
}
