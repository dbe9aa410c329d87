/*
 * Defines the request and response for unsubscribing from strategy provider update events. Both
 * hold only a payload type in field 1, and neither implements logging. An unset payload type reads
 * as the type's own enum value, while ShouldSerializePayloadType keeps it off the wire until it is
 * assigned. Unknown fields received are kept in extension data created on demand.
 */
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoCHUnsubscribeStrategyProviderUpdateEventsReq : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        [ProtoMember(1, Name = "payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_UNSUBSCRIBE_STRATEGY_PROVIDER_UPDATE_EVENTS_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            // Falls back to CH_UNSUBSCRIBE_STRATEGY_PROVIDER_UPDATE_EVENTS_REQ when field 1 is
            // unset.
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_UNSUBSCRIBE_STRATEGY_PROVIDER_UPDATE_EVENTS_REQ;
            set => __pbn__PayloadType = value;
        }

        private ProtoCHPayloadType? __pbn__PayloadType;
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        /// <summary>
        /// Clears the backing field, so the getter returns to the fallback and field 1 is no longer
        /// written.
        /// </summary>
        public void ResetPayloadType() => __pbn__PayloadType = default(ProtoCHPayloadType?);
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Casts the enum to uint for IHasPayloadType, giving the same value whether or not field 1
        /// was set.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint) PayloadType;
    }

    [ProtoContract]
    public class ProtoCHUnsubscribeStrategyProviderUpdateEventsRes : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        [ProtoMember(1, Name = "payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_UNSUBSCRIBE_STRATEGY_PROVIDER_UPDATE_EVENTS_RES)]
        public ProtoCHPayloadType PayloadType
        {
            // Follows the same fallback rule as the request, using the response enum value.
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_UNSUBSCRIBE_STRATEGY_PROVIDER_UPDATE_EVENTS_RES;
            set => __pbn__PayloadType = value;
        }

        private ProtoCHPayloadType? __pbn__PayloadType;
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = default(ProtoCHPayloadType?);
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        uint IHasPayloadType.PayloadType => (uint) PayloadType;
    }
}
