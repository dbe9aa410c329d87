/*
 * Request carrying a broker name, mapped by protobuf-net with the payload-type tag in field 1 and
 * the required broker name in field 2. The payload type falls back to this request's own enum
 * value when unset, so a new instance still reports its type through IHasPayloadType.
 */
using ProtoBuf;
using System.ComponentModel;
using C = Core.Connection.Protobuf.Common;
using P = Core.Connection.Protobuf.CId;

namespace Core.Connection.Protobuf.CId.Messages
{
    [global::ProtoBuf.ProtoContract()]
    public class ProtoCIDBrokerOneTimeTokenForActionReq : global::ProtoBuf.IExtensible, C.ILoggableProtoObject, C.IHasPayloadType
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, Name = "payloadType")]
        [global::System.ComponentModel.DefaultValue(P.Messages.ProtoCHPayloadType.CID_BROKER_ONE_TIME_TOKEN_FOR_ACTION_REQ)]
        public P.Messages.ProtoCHPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? P.Messages.ProtoCHPayloadType.CID_BROKER_ONE_TIME_TOKEN_FOR_ACTION_REQ; }
            set { __pbn__PayloadType = value; }
        }
        /// <summary>
        /// True only after PayloadType is assigned, even if it is assigned its default. When false,
        /// protobuf-net skips field 1, and a reader falls back to the same default.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private P.Messages.ProtoCHPayloadType? __pbn__PayloadType;

        [global::ProtoBuf.ProtoMember(2, Name = "brokerName", IsRequired = true)]
        public string BrokerName { get; set; }
        public void Log(C.IProtoLogBuilder builder) =>
            builder.Property(BrokerName, nameof(BrokerName));

        /// <summary>
        /// The checked conversion throws OverflowException instead of wrapping if the enum value is
        /// outside uint range.
        /// </summary>
        uint C.IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
