/*
 * Reports a change to a strategy provider: an action plus the full ProtoJMStrategyProvider, tagged
 * JM_PROVIDER_EVENT. Its fields match ProtoJMStrategyProviderUpdateEvent, and only the payload
 * type differs.
 */
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMProviderEvent : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension? __pbn__extensionData;
        private ProtoCHPayloadType? __pbn__PayloadType;

        IExtension? IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.JM_PROVIDER_EVENT)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_PROVIDER_EVENT;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        /// <summary>
        /// Defaults to CREATE_STRATEGY_PROVIDER on construction. Because it is required, it is
        /// written even when left at that value.
        /// </summary>
        [ProtoMember(2, Name = @"action", IsRequired = true)]
        public ProtoCHStrategyProviderUpdateAction Action { get; set; } = ProtoCHStrategyProviderUpdateAction.CREATE_STRATEGY_PROVIDER;

        /// <summary>
        /// null! only silences the nullable warning: the property is null until assigned. Both
        /// serialization and Log read it, so set it before either.
        /// </summary>
        [ProtoMember(3, Name = @"strategyProvider", IsRequired = true)]
        public ProtoJMStrategyProvider StrategyProvider { get; set; } = null!;

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.Property(Action, "Action")
                .Property(StrategyProvider, "StrategyProvider");
        }
    }
}
