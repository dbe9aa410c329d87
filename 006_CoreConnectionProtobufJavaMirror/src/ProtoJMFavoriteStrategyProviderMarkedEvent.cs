/*
 * Defines an event message that names one strategy provider by id. Field 1 is the payload-type
 * tag, falling back to JM_FAVORITE_STRATEGY_PROVIDER_MARKED_EVENT when unset, and field 2 is the
 * id. Log records only the id.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using JetBrains.Annotations;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    [UsedImplicitly]
    public class ProtoJMFavoriteStrategyProviderMarkedEvent : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        [ProtoMember(1, Name = @"payloadType"),
         DefaultValue(ProtoCHPayloadType.JM_FAVORITE_STRATEGY_PROVIDER_MARKED_EVENT)]
        public ProtoCHPayloadType PayloadType
        {
            // ResetPayloadType returns the tag to this fallback and stops field 1 from being
            // written.
            get { return __pbn__PayloadType ?? ProtoCHPayloadType.JM_FAVORITE_STRATEGY_PROVIDER_MARKED_EVENT; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;

        /// <summary>
        /// IsRequired makes protobuf-net always write field 2, even when the id is 0, since no
        /// ShouldSerialize hook exists for it.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"strategyProviderId")]
        public long StrategyProviderId { get; set; }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(StrategyProviderId, nameof(StrategyProviderId));
        }
    }
}
