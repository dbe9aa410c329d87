/*
 * Defines a protobuf-net request that carries a required broker name. Its payload type falls back
 * to CID_MANAGER_GET_CTID_REGION_LIST_REQ while unset and is written only once it has been
 * assigned. Log sends the broker name alone to the builder, and the explicit interface member
 * gives the payload type as a uint.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDManagerGetcTIDRegionListReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        private ProtoCHPayloadType? __pbn__PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name="payloadType"), DefaultValue(ProtoCHPayloadType.CID_MANAGER_GET_CTID_REGION_LIST_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_GET_CTID_REGION_LIST_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// IsRequired asks protobuf-net to always emit field 2.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name="brokerName")]
        public string BrokerName { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            builder.Property(BrokerName, nameof(BrokerName));
        }

        /// <summary>
        /// The value is the numeric enum value cast to uint, so it changes if the enum member's
        /// number changes.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
