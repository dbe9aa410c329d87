/*
 * Protobuf-net message that carries one required follower id under the payload code
 * CH_DELETE_STRATEGY_FOLLOWER_REQ, and Log writes that id to a log builder.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoCHDeleteStrategyFollowerReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        /// <summary>
        /// Holds wire fields this class doesn't declare; GetExtensionObject creates it only when
        /// asked to.
        /// </summary>
        private IExtension __pbn__extensionData;

        [DefaultValue(ProtoCHPayloadType.CH_DELETE_STRATEGY_FOLLOWER_REQ)]
        [ProtoMember(1, Name = "payloadType")]
        public ProtoCHPayloadType PayloadType
        {
            // An unset field still reads as this request's own code, so IHasPayloadType reports
            // the right code even for a fresh or reset instance.
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_DELETE_STRATEGY_FOLLOWER_REQ;
            set => __pbn__PayloadType = value;
        }

        /// <summary>
        /// protobuf-net calls this to decide whether to write field 1. It stays false until
        /// PayloadType is assigned, so a fresh message omits the field and a reader falls back to
        /// the same default.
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
