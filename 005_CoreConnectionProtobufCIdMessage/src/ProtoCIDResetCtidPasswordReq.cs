/*
 * Request carrying a broker name and an email as required strings, plus an optional
 * SpecificBrokerName, under the CID_RESET_CTID_PASSWORD_REQ tag. The optional values sit in
 * nullable backing fields with ShouldSerialize/Reset pairs, so protobuf-net writes them only after
 * they are assigned. Log records the email, the broker name and the optional name with its set
 * flag.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract()]
    public class ProtoCIDResetCtidPasswordReq : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private ProtoCHPayloadType? __pbn__PayloadType;
        /// <summary>
        /// A null reference here is the unset state, and the getter substitutes an empty string for
        /// it.
        /// </summary>
        private string __pbn__SpecificBrokerName;
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_RESET_CTID_PASSWORD_REQ)]
        public ProtoCHPayloadType PayloadType {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_RESET_CTID_PASSWORD_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = new ProtoCHPayloadType?();

        [ProtoMember(2, Name = "brokerName", IsRequired = true)]
        public string BrokerName { get; set; }

        [ProtoMember(3, Name = "email", IsRequired = true)]
        public string Email { get; set; }

        [ProtoMember(4, Name = "specificBrokerName")]
        [DefaultValue("")]
        public string SpecificBrokerName {
            get => __pbn__SpecificBrokerName ?? "";
            set => __pbn__SpecificBrokerName = value;
        }

        /// <summary>
        /// Assigning an empty string makes this true, so field 4 is written as a zero-length
        /// string. ResetSpecificBrokerName stores null, and the field is then omitted. Both cases
        /// read back the same through the getter.
        /// </summary>
        public bool ShouldSerializeSpecificBrokerName() => __pbn__SpecificBrokerName != null;
        public void ResetSpecificBrokerName() => __pbn__SpecificBrokerName = (string) null;

        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        /// <summary>
        /// The set flag is passed for SpecificBrokerName because its getter hides the difference
        /// between unset and empty.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger
                .Property(Email, "Email")
                .Property(BrokerName, "BrokerName")
                .Property(SpecificBrokerName, ShouldSerializeSpecificBrokerName(), "SpecificBrokerName");
        }
    }
}
