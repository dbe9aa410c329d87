/*
 * Defines a response message. Field 1 is the payload-type tag, which defaults to
 * JM_FAVORITE_STRATEGY_PROVIDER_LIST_RES and is written only after it is explicitly set. Two
 * repeated fields, 2 and 3, hold ProtoJMFavoriteStrategyProvider and ProtoJMStrategyProvider
 * entries. Log hands both lists to the builder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using JetBrains.Annotations;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    [UsedImplicitly]
    public class ProtoJMFavoriteStrategyProviderListRes : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        [ProtoMember(1, Name = @"payloadType"),
         DefaultValue(ProtoCHPayloadType.JM_FAVORITE_STRATEGY_PROVIDER_LIST_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? ProtoCHPayloadType.JM_FAVORITE_STRATEGY_PROVIDER_LIST_RES; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Marked [Obsolete], but still mapped to field 2 and still logged, so decoding keeps
        /// filling it whenever a sender supplies that field.
        /// </summary>
        [ProtoMember(2, Name = @"provider")]
        [Obsolete]
        public List<ProtoJMFavoriteStrategyProvider> Provider { get; } = new List<ProtoJMFavoriteStrategyProvider>();

        [ProtoMember(3, Name = @"strategyProvider")]
        public List<ProtoJMStrategyProvider> StrategyProvider { get; } = new List<ProtoJMStrategyProvider>();
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        public void Log(IProtoLogBuilder builder)
        {
            builder
                .ListProperty(Provider, nameof(Provider))
                .ListProperty(StrategyProvider, nameof(StrategyProvider));
        }
    }
}
