/*
 * Defines a request that carries one required strategy provider id in field 2. The payload-type
 * tag in field 1 defaults to JM_GET_STRATEGY_INITIAL_BALANCE_REQ, and Log records only the id.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using JetBrains.Annotations;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    [UsedImplicitly]
    public class ProtoJMGetStrategyInitialBalanceReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        [ProtoMember(1, Name = @"payloadType"), DefaultValue(ProtoCHPayloadType.JM_GET_STRATEGY_INITIAL_BALANCE_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            // Null-coalescing lets the getter report the default type while
            // ShouldSerializePayloadType stays false until the setter is called, even with this
            // same constant.
            get { return __pbn__PayloadType ?? ProtoCHPayloadType.JM_GET_STRATEGY_INITIAL_BALANCE_REQ; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;

        [ProtoMember(2, IsRequired = true, Name = @"strategyProviderId")]
        public long StrategyProviderId { get; set; }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
        /// <summary>
        /// Unknown fields read during decoding are kept in __pbn__extensionData, which is created
        /// only when createIfMissing asks for it, so they survive re-encoding.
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
