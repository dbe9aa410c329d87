/*
 * Defines the request and response contracts for stopping a strategy provider. They have the same
 * shape as the start pair but different payload constants. The request holds the provider id,
 * marked required so 0 is still sent, and logs it; the response holds only its payload type. Both
 * keep a nullable payload-type field, so an unset value reads as the stop constant but is left off
 * the wire.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
// ReSharper disable InconsistentNaming
// ReSharper disable ArrangeAccessorOwnerBody

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMStopProviderReq : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }
        [ProtoMember(1, Name = @"payloadType")]
        [System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_STOP_PROVIDER_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_STOP_PROVIDER_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        /// <summary>
        /// Null means unset. The getter then substitutes JM_STOP_PROVIDER_REQ and
        /// ShouldSerializePayloadType returns false, so field 1 is omitted.
        /// </summary>
        private ProtoCHPayloadType? __pbn__PayloadType;

        [ProtoMember(2, Name = @"strategyProviderId", IsRequired = true)]
        public long StrategyProviderId { get; set; }

        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Reports only the provider id; the payload type is not logged.
            protoLogger
                .Property(StrategyProviderId, "StrategyProviderId")
                ;
        }
    }

    [ProtoContract]
    public class ProtoJMStopProviderRes : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }
        [ProtoMember(1, Name = @"payloadType")]
        [System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_STOP_PROVIDER_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_STOP_PROVIDER_RES;
            set => __pbn__PayloadType = value;
        }
        /// <summary>
        /// ResetPayloadType returns the response to the unset state, after which field 1 is again
        /// left out when serialized.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
