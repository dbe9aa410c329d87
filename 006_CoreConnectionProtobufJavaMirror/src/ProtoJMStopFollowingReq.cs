/*
 * Protobuf-net request that carries the required follower id under code JM_STOP_FOLLOWING_REQ. It
 * has the same shape as the CH delete request but its own payload code.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMStopFollowingReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;

        [DefaultValue(ProtoCHPayloadType.JM_STOP_FOLLOWING_REQ)]
        [ProtoMember(1, Name = "payloadType")]
        public ProtoCHPayloadType PayloadType
        {
            // Falls back to JM_STOP_FOLLOWING_REQ when unset, so IHasPayloadType reports this code
            // for a fresh instance.
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_STOP_FOLLOWING_REQ;
            set => __pbn__PayloadType = value;
        }

        /// <summary>
        /// protobuf-net writes field 1 only when this returns true, which happens once PayloadType
        /// is assigned.
        /// </summary>
        public bool ShouldSerializePayloadType()
        {
            return __pbn__PayloadType != null;
        }

        public void ResetPayloadType()
        {
            __pbn__PayloadType = null;
        }

        [ProtoMember(2, Name = "strategyFollowerId", IsRequired = true)]
        public long StrategyFollowerId { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            builder.Property(StrategyFollowerId, nameof(StrategyFollowerId));
        }

        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        private ProtoCHPayloadType? __pbn__PayloadType;
    }
}
