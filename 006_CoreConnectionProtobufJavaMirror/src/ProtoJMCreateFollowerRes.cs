/*
 * Protobuf-net response that carries the required follower id under code JM_CREATE_FOLLOWER_RES.
 * It is typed with the same ProtoCHPayloadType enum as the CH messages, and Log records the id.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMCreateFollowerRes : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;

        [DefaultValue(ProtoCHPayloadType.JM_CREATE_FOLLOWER_RES)]
        [ProtoMember(1, Name = "payloadType")]
        public ProtoCHPayloadType PayloadType
        {
            // An unset field reads as JM_CREATE_FOLLOWER_RES, and ShouldSerializePayloadType then
            // keeps field 1 off the wire.
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_CREATE_FOLLOWER_RES;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType()
        {
            return __pbn__PayloadType != null;
        }

        public void ResetPayloadType()
        {
            __pbn__PayloadType = null;
        }

        /// <summary>
        /// Written as field 2 on every serialization because it is required.
        /// </summary>
        [ProtoMember(2, Name = "strategyFollowerId", IsRequired = true)]
        public long StrategyFollowerId { get; set; }

        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.Property(StrategyFollowerId, nameof(StrategyFollowerId));
        }

        /// <summary>
        /// Unknown wire fields are kept in __pbn__extensionData, which this call creates only when
        /// createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        private ProtoCHPayloadType? __pbn__PayloadType;
    }
}
