/*
 * Defines the request and response for subscribing to strategy provider update events. Neither
 * type carries data beyond its payload type in field 1. That field reads as the type's own enum
 * value when unset and is exposed as a uint through IHasPayloadType. Fields received on the wire
 * that the contract does not declare are kept in extension data, which
 * Extensible.GetExtensionObject creates on demand.
 */
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoCHSubscribeStrategyProviderUpdateEventsReq : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        [ProtoMember(1, Name = "payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_SUBSCRIBE_STRATEGY_PROVIDER_UPDATE_EVENTS_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            // Falls back to CH_SUBSCRIBE_STRATEGY_PROVIDER_UPDATE_EVENTS_REQ. Assign it explicitly
            // if field 1 must appear in the serialized bytes.
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_SUBSCRIBE_STRATEGY_PROVIDER_UPDATE_EVENTS_REQ;
            set => __pbn__PayloadType = value;
        }

        private ProtoCHPayloadType? __pbn__PayloadType;
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = default(ProtoCHPayloadType?);
        /// <summary>
        /// With createIfMissing false, this returns the existing extension object, or null if none
        /// has been created.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        uint IHasPayloadType.PayloadType => (uint) PayloadType;
    }

    [ProtoContract]
    public class ProtoCHSubscribeStrategyProviderUpdateEventsRes : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        [ProtoMember(1, Name = "payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_SUBSCRIBE_STRATEGY_PROVIDER_UPDATE_EVENTS_RES)]
        public ProtoCHPayloadType PayloadType
        {
            // Follows the same fallback rule as the request, using the response enum value.
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_SUBSCRIBE_STRATEGY_PROVIDER_UPDATE_EVENTS_RES;
            set => __pbn__PayloadType = value;
        }

        private ProtoCHPayloadType? __pbn__PayloadType;
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = default(ProtoCHPayloadType?);
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Reports the fallback value even when field 1 was never received.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint) PayloadType;
    }
}
