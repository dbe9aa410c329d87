/*
 * Defines a protobuf-net message that asks to subscribe to trading execution events for one
 * strategy provider. Field 1 holds the payload type and field 2 holds the required provider id.
 * When the payload type is unset, it reads back as its subscribe-request constant. The explicit
 * uint view of the payload type lets generic code that sees only IHasPayloadType read it without
 * knowing this class.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoCHSubscribeStrategyTradingExecutionEventsReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        }

        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_SUBSCRIBE_STRATEGY_TRADING_EXECUTION_EVENTS_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? ProtoCHPayloadType.CH_SUBSCRIBE_STRATEGY_TRADING_EXECUTION_EVENTS_REQ; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// IsRequired makes protobuf-net write this id every time, even when it is 0.
        /// </summary>
        [ProtoMember(2, Name = @"strategyProviderId", IsRequired = true)]
        public long StrategyProviderId { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            builder.Property(StrategyProviderId, nameof(StrategyProviderId));
        }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
