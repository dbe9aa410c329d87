/*
 * Request sending a broker token and a broker name, plus optional client agent, app name and
 * device name. Each optional string follows one pattern: a nullable backing field, a getter that
 * returns "" when it is null, and ShouldSerialize and Reset methods that protobuf-net calls to
 * decide whether to write the field. Log passes each optional field's set flag to the builder and
 * sends the token through SecureProperty.
 */
using ProtoBuf;
using System.ComponentModel;
using C = Core.Connection.Protobuf.Common;
using P = Core.Connection.Protobuf.CId;

namespace Core.Connection.Protobuf.CId.Messages
{
    [global::ProtoBuf.ProtoContract()]
    public class ProtoCIDBrokerTokenAuthCtidReq : global::ProtoBuf.IExtensible, C.ILoggableProtoObject, C.IHasPayloadType
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, Name = "payloadType")]
        [global::System.ComponentModel.DefaultValue(P.Messages.ProtoCHPayloadType.CID_BROKER_TOKEN_AUTHCTID_REQ)]
        public P.Messages.ProtoCHPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? P.Messages.ProtoCHPayloadType.CID_BROKER_TOKEN_AUTHCTID_REQ; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private P.Messages.ProtoCHPayloadType? __pbn__PayloadType;

        /// <summary>
        /// IsRequired makes protobuf-net treat this field as always present. Unlike the optional
        /// strings below, it has no ShouldSerialize or Reset pair and no default fallback.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = "brokerToken", IsRequired = true)]
        public string BrokerToken { get; set; }

        [global::ProtoBuf.ProtoMember(3, Name = "brokerName", IsRequired = true)]
        public string BrokerName { get; set; }

        [global::ProtoBuf.ProtoMember(4, Name = "clientAgent")]
        [global::System.ComponentModel.DefaultValue("")]
        public string ClientAgent
        {
            // Example: assigning null reads back as "" with ShouldSerializeClientAgent false, so
            // field 4 is omitted. Assigning "" also reads back as "", but the field is marked set
            // and is written as an empty string.
            get { return __pbn__ClientAgent ?? ""; }
            set { __pbn__ClientAgent = value; }
        }
        public bool ShouldSerializeClientAgent() => __pbn__ClientAgent != null;
        public void ResetClientAgent() => __pbn__ClientAgent = null;
        private string __pbn__ClientAgent;

        [global::ProtoBuf.ProtoMember(5, Name = "appName")]
        [global::System.ComponentModel.DefaultValue("")]
        public string AppName
        {
            get { return __pbn__AppName ?? ""; }
            set { __pbn__AppName = value; }
        }
        public bool ShouldSerializeAppName() => __pbn__AppName != null;
        public void ResetAppName() => __pbn__AppName = null;
        private string __pbn__AppName;

        [global::ProtoBuf.ProtoMember(6, Name = "deviceName")]
        [global::System.ComponentModel.DefaultValue("")]
        public string DeviceName
        {
            get { return __pbn__DeviceName ?? ""; }
            set { __pbn__DeviceName = value; }
        }
        public bool ShouldSerializeDeviceName() => __pbn__DeviceName != null;
        public void ResetDeviceName() => __pbn__DeviceName = null;
        private string __pbn__DeviceName;

        /// <summary>
        /// The ShouldSerialize results tell the builder whether each optional field was set. The
        /// getters alone cannot show this, because unset and empty both read as "".
        /// </summary>
        public void Log(C.IProtoLogBuilder builder) =>
            builder
                .Property(AppName, ShouldSerializeAppName(), nameof(AppName))
                .Property(BrokerName, nameof(BrokerName))
                .SecureProperty(BrokerToken, nameof(BrokerToken))
                .Property(ClientAgent, ShouldSerializeClientAgent(), nameof(ClientAgent))
                .Property(DeviceName, ShouldSerializeDeviceName(), nameof(DeviceName));

        uint C.IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
