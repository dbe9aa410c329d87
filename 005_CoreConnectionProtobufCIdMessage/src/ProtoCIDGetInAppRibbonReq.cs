/*
 * Request asking for the in-app ribbon of one trader account. The account is identified by the
 * required 64-bit ctidTraderAccountId in field 2, after the payload-type tag in field 1. Log
 * records only the account id.
 */
using ProtoBuf;
using System.ComponentModel;
using C = Core.Connection.Protobuf.Common;
using P = Core.Connection.Protobuf.CId;

namespace Core.Connection.Protobuf.CId.Messages
{
    [global::ProtoBuf.ProtoContract()]
    public class ProtoCIDGetInAppRibbonReq : global::ProtoBuf.IExtensible, C.ILoggableProtoObject, C.IHasPayloadType
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, Name = "payloadType")]
        [global::System.ComponentModel.DefaultValue(P.Messages.ProtoCHPayloadType.CID_GET_IN_APP_RIBBON_REQ)]
        public P.Messages.ProtoCHPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? P.Messages.ProtoCHPayloadType.CID_GET_IN_APP_RIBBON_REQ; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private P.Messages.ProtoCHPayloadType? __pbn__PayloadType;

        /// <summary>
        /// A long has no null state, so 0 is a real value here. IsRequired makes protobuf-net write
        /// it even then, instead of omitting it as a default.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = "ctidTraderAccountId", IsRequired = true)]
        public long CtidTraderAccountId { get; set; }

        public void Log(C.IProtoLogBuilder builder) =>
            builder.Property(CtidTraderAccountId, nameof(CtidTraderAccountId));

        /// <summary>
        /// The checked cast works as in the other messages: an enum value outside uint range throws
        /// rather than wraps.
        /// </summary>
        uint C.IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
