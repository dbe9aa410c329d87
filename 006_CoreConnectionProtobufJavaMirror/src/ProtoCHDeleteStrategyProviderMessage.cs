/*
 * Defines the request and response contracts for deleting a strategy provider by id. The request
 * carries only the required provider id in field 2 and can be logged. The response declares
 * nothing but its payload type and implements no logging interface. Both resolve an unset payload
 * type to their own enum value, while ShouldSerializePayloadType keeps field 1 unwritten until it
 * is assigned.
 */
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoCHDeleteStrategyProviderReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        /// <summary>
        /// Required long in field 2; it reads 0 on a new instance until it is set.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "strategyProviderId")]
        public long StrategyProviderId { get; set; }
        private IExtension __pbn__extensionData;
        [ProtoMember(1, Name = "payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_DELETE_STRATEGY_PROVIDER_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            // An unset payload type reads as CH_DELETE_STRATEGY_PROVIDER_REQ, but field 1 is still
            // omitted from the output until it is assigned.
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_DELETE_STRATEGY_PROVIDER_REQ;
            set => __pbn__PayloadType = value;
        }

        private ProtoCHPayloadType? __pbn__PayloadType;
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = default(ProtoCHPayloadType?);
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        public void Log(IProtoLogBuilder builder) => builder
            .Property(StrategyProviderId, nameof(StrategyProviderId));

        uint IHasPayloadType.PayloadType => (uint) PayloadType;
    }

    [ProtoContract]
    public class ProtoCHDeleteStrategyProviderRes : IExtensible, IHasPayloadType
    {
        /// <summary>
        /// Holds fields received on the wire that the contract does not declare; GetExtensionObject
        /// creates it only when asked to.
        /// </summary>
        private IExtension __pbn__extensionData;
        [ProtoMember(1, Name = "payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_DELETE_STRATEGY_PROVIDER_RES)]
        public ProtoCHPayloadType PayloadType
        {
            // The payload type is the only field the response declares; an unset value reads as
            // CH_DELETE_STRATEGY_PROVIDER_RES.
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_DELETE_STRATEGY_PROVIDER_RES;
            set => __pbn__PayloadType = value;
        }

        private ProtoCHPayloadType? __pbn__PayloadType;
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = default(ProtoCHPayloadType?);
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        uint IHasPayloadType.PayloadType => (uint) PayloadType;
    }
}
