/*
 * Defines the event that reports a change to a strategy provider, pairing an update action with
 * the affected provider object. Both fields are marked required. The payload type falls back to
 * CH_STRATEGY_PROVIDER_UPDATE_EVENT when unset.
 */
using System;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoCHStrategyProviderUpdateEvent : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        [ProtoMember(2, IsRequired = true, Name = "action")]
        public ProtoCHStrategyProviderUpdateAction Action { get; set; } = ProtoCHStrategyProviderUpdateAction.CREATE_STRATEGY_PROVIDER;

        [ProtoMember(3, IsRequired = true, Name = "strategyProvider")]
        public ProtoCHStrategyProvider StrategyProvider { get; set; }
        private IExtension __pbn__extensionData;
        [ProtoMember(1, Name = "payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_STRATEGY_PROVIDER_UPDATE_EVENT)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_STRATEGY_PROVIDER_UPDATE_EVENT;
            set => __pbn__PayloadType = value;
        }

        private ProtoCHPayloadType? __pbn__PayloadType;
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = default(ProtoCHPayloadType?);
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Logs the action and the provider; PayloadType is left out.
        /// </summary>
        public void Log(IProtoLogBuilder builder) => builder
            .Property(Action, nameof(Action))
            .Property(StrategyProvider, nameof(StrategyProvider));

        uint IHasPayloadType.PayloadType => (uint) PayloadType;
    }
}
