/*
 * Defines the request message that stores a preference value under a name, optionally with a
 * broker name, as a protobuf-net contract. It implements the store-preference request interface so
 * generic code can build it. Name and Value are required. BrokerName is optional, and a nullable
 * backing field marks it as unset.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [ProtoContract]
    public partial class ProtoCHStorePreferenceReq : IExtensible, IHasPayloadType, ILoggableProtoObject,
        IProtoStorePreferenceRequest
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.CH_STORE_PREFERENCE_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_STORE_PREFERENCE_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

        public void ResetPayloadType() => __pbn__PayloadType = null;

        private ProtoCHPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"name", IsRequired = true)]
        public string Name { get; set; }

        [ProtoMember(3, Name = @"value", IsRequired = true)]
        public string Value { get; set; }

        [ProtoMember(4, Name = @"brokerName")]
        [DefaultValue("")]
        public string BrokerName
        {
            // An unset value reads as "". Only an explicit assignment makes
            // ShouldSerializeBrokerName true and puts field 4 on the wire.
            get => __pbn__BrokerName ?? "";
            set => __pbn__BrokerName = value;
        }

        public bool ShouldSerializeBrokerName() => __pbn__BrokerName != null;

        public void ResetBrokerName() => __pbn__BrokerName = null;

        private string __pbn__BrokerName;

        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // The log carries Name and Value but not BrokerName.
            protoLogger.Property(Name, nameof(Name))
                .StringProperty(Value, nameof(Value), 200);
        }
    }
}
