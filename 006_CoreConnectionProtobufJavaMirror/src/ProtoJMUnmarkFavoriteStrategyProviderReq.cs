/*
 * Defines a request that carries one strategy provider id in required field 2. The field 1 tag
 * defaults to JM_UNMARK_FAVORITE_STRATEGY_PROVIDER_REQ, and Log records only the id.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using JetBrains.Annotations;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    [UsedImplicitly]
    public class ProtoJMUnmarkFavoriteStrategyProviderReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        [ProtoMember(1, Name = @"payloadType"),
         DefaultValue(ProtoCHPayloadType.JM_UNMARK_FAVORITE_STRATEGY_PROVIDER_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            // Setting any value, including this same constant, makes ShouldSerializePayloadType
            // true, so field 1 is written.
            get { return __pbn__PayloadType ?? ProtoCHPayloadType.JM_UNMARK_FAVORITE_STRATEGY_PROVIDER_REQ; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;

        /// <summary>
        /// With IsRequired on a plain auto-property, an id of 0 is still encoded rather than
        /// skipped.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"strategyProviderId")]
        public long StrategyProviderId { get; set; }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
        /// <summary>
        /// The extension object holding unknown decoded fields is created lazily, only on request.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(StrategyProviderId, nameof(StrategyProviderId));
        }
    }
}
