/*
 * Defines the request message that asks for one preference by name, optionally with a broker name,
 * as a protobuf-net contract. It also implements the generic preferences-request interface. That
 * interface's key maps onto the wire Name field, so shared request code can set the key without
 * knowing this type.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [ProtoContract]
    public partial class ProtoCHGetPreferenceReq :
        IExtensible, IHasPayloadType, ILoggableProtoObject, IProtoGetPreferencesRequest<string>
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.CH_GET_PREFERENCE_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_GET_PREFERENCE_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

        public void ResetPayloadType() => __pbn__PayloadType = null;

        private ProtoCHPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"name", IsRequired = true)]
        public string Name { get; set; }

        [ProtoMember(3, Name = @"brokerName")]
        [DefaultValue("")]
        public string BrokerName
        {
            get => __pbn__BrokerName ?? "";
            set => __pbn__BrokerName = value;
        }

        public bool ShouldSerializeBrokerName() => __pbn__BrokerName != null;

        public void ResetBrokerName() => __pbn__BrokerName = null;

        private string __pbn__BrokerName;

        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Only Name is logged; BrokerName is left out of the log.
            protoLogger.Property(Name, nameof(Name));
        }

        /// <summary>
        /// An alias for Name with no separate storage. Writing PreferencesKey = "x" makes Name "x",
        /// and that value is sent in field 2.
        /// </summary>
        public string PreferencesKey
        {
            get => Name;
            set => Name = value;
        }
    }
}
