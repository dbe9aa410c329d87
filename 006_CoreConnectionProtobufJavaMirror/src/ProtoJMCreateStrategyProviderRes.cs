/*
 * Answers a strategy provider creation with payload type JM_CREATE_STRATEGY_PROVIDER_RES and a
 * strategy provider id, which is the only field Log passes to the builder.
 */
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMCreateStrategyProviderRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension? __pbn__extensionData;
        private ProtoCHPayloadType? __pbn__PayloadType;

        IExtension? IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.JM_CREATE_STRATEGY_PROVIDER_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_CREATE_STRATEGY_PROVIDER_RES;
            set => __pbn__PayloadType = value;
        }
        /// <summary>
        /// True only after PayloadType is assigned, even if it was assigned the default. Reset
        /// returns it to the unset state, where the getter falls back to
        /// JM_CREATE_STRATEGY_PROVIDER_RES and field 1 is not written.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        [ProtoMember(2, Name = @"strategyProviderId", IsRequired = true)]
        public long StrategyProviderId { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            builder.Property(StrategyProviderId, "StrategyProviderId");
        }

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
