/*
 * Defines the request message for listing preference names, optionally scoped by a broker name, as
 * a protobuf-net contract. A null BrokerName backing field means unset. Both serialization and
 * logging consult ShouldSerializeBrokerName to respect that state.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [ProtoContract]
    public partial class ProtoCHGetPreferenceNamesReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.CH_GET_PREFERENCE_NAMES_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_GET_PREFERENCE_NAMES_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

        public void ResetPayloadType() => __pbn__PayloadType = null;

        private ProtoCHPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"brokerName")]
        [DefaultValue("")]
        public string BrokerName
        {
            get => __pbn__BrokerName ?? "";
            set => __pbn__BrokerName = value;
        }

        public bool ShouldSerializeBrokerName() => __pbn__BrokerName != null;

        public void ResetBrokerName() => __pbn__BrokerName = null;

        private string __pbn__BrokerName;

        public void Log(IProtoLogBuilder builder)
        {
            // Passes the presence flag together with the value, so the log builder gets both the
            // getter result and whether BrokerName was actually set. Through the getter alone, an
            // unset field and one set to "" look the same.
            builder.Property(BrokerName, ShouldSerializeBrokerName(), nameof(BrokerName));
        }

        uint IHasPayloadType.PayloadType => (uint) PayloadType;
    }
}
