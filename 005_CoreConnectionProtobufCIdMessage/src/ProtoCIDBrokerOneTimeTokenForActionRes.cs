/*
 * Response carrying a one-time token, with the payload-type tag in field 1 and the required token
 * in field 2. Wire fields this contract does not declare are kept in the extension object, so they
 * survive a read followed by a re-write.
 */
using ProtoBuf;
using System.ComponentModel;
using C = Core.Connection.Protobuf.Common;
using P = Core.Connection.Protobuf.CId;

namespace Core.Connection.Protobuf.CId.Messages
{
    [global::ProtoBuf.ProtoContract()]
    public class ProtoCIDBrokerOneTimeTokenForActionRes : global::ProtoBuf.IExtensible, C.ILoggableProtoObject, C.IHasPayloadType
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, Name = "payloadType")]
        [global::System.ComponentModel.DefaultValue(P.Messages.ProtoCHPayloadType.CID_BROKER_ONE_TIME_TOKEN_FOR_ACTION_RES)]
        public P.Messages.ProtoCHPayloadType PayloadType
        {
            // Unset reads as CID_BROKER_ONE_TIME_TOKEN_FOR_ACTION_RES. ResetPayloadType returns to
            // that state and stops field 1 from being written.
            get { return __pbn__PayloadType ?? P.Messages.ProtoCHPayloadType.CID_BROKER_ONE_TIME_TOKEN_FOR_ACTION_RES; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private P.Messages.ProtoCHPayloadType? __pbn__PayloadType;

        [global::ProtoBuf.ProtoMember(2, Name = "oneTimeToken", IsRequired = true)]
        public string OneTimeToken { get; set; }
        /// <summary>
        /// The token is passed to SecureProperty rather than Property, which these messages use for
        /// their non-token fields.
        /// </summary>
        public void Log(C.IProtoLogBuilder builder) =>
            builder.SecureProperty(OneTimeToken, nameof(OneTimeToken));

        uint C.IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
