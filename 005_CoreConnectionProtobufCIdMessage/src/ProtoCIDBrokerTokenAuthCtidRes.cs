/*
 * Response returning a ctid profile and a reconnect token, with the payload-type tag in field 1,
 * the profile as a nested message in field 2 and the token in field 3. Both data fields are marked
 * required and have no ShouldSerialize or Reset pair, unlike the payload type.
 */
using ProtoBuf;
using System.ComponentModel;
using C = Core.Connection.Protobuf.Common;
using P = Core.Connection.Protobuf.CId;

namespace Core.Connection.Protobuf.CId.Messages
{
    [global::ProtoBuf.ProtoContract()]
    public class ProtoCIDBrokerTokenAuthCtidRes : global::ProtoBuf.IExtensible, C.ILoggableProtoObject, C.IHasPayloadType
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, Name = "payloadType")]
        [global::System.ComponentModel.DefaultValue(P.Messages.ProtoCHPayloadType.CID_BROKER_TOKEN_AUTHCTID_RES)]
        public P.Messages.ProtoCHPayloadType PayloadType
        {
            // Falls back to CID_BROKER_TOKEN_AUTHCTID_RES until set, which is also the value
            // IHasPayloadType reports for an unset instance.
            get { return __pbn__PayloadType ?? P.Messages.ProtoCHPayloadType.CID_BROKER_TOKEN_AUTHCTID_RES; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private P.Messages.ProtoCHPayloadType? __pbn__PayloadType;

        [global::ProtoBuf.ProtoMember(2, Name = "profile", IsRequired = true)]
        public P.Messages.ProtoCHCtidProfile Profile { get; set; }

        [global::ProtoBuf.ProtoMember(3, Name = "reconnectToken", IsRequired = true)]
        public string ReconnectToken { get; set; }

        /// <summary>
        /// Profile is handed to Property as a whole object, while the reconnect token goes through
        /// SecureProperty.
        /// </summary>
        public void Log(C.IProtoLogBuilder builder) =>
            builder
                .Property(Profile, nameof(Profile))
                .SecureProperty(ReconnectToken, nameof(ReconnectToken));

        uint C.IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
