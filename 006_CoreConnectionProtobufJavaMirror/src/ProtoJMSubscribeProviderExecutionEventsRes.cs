/*
 * Defines the protobuf-net reply to a provider execution-event subscription. Its only field is the
 * payload type, which reads as JM_SUBSCRIBE_STRATEGY_TRADING_EXECUTION_EVENTS_RES until a value is
 * assigned.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMSubscribeProviderExecutionEventsRes : IExtensible, IHasPayloadType
    {
        /// <summary>
        /// Stores wire fields this class does not map, so passing the message on keeps them. The
        /// store is built only when requested.
        /// </summary>
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        }

        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_SUBSCRIBE_STRATEGY_TRADING_EXECUTION_EVENTS_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? ProtoCHPayloadType.JM_SUBSCRIBE_STRATEGY_TRADING_EXECUTION_EVENTS_RES; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
