/*
 * Protobuf-net response that carries the required nested ProtoCHStrategyFollower under code
 * CH_START_FOLLOWING_RES, and Log hands that object to the builder.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoCHStartFollowingRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;

        [DefaultValue(ProtoCHPayloadType.CH_START_FOLLOWING_RES)]
        [ProtoMember(1, Name = "payloadType")]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_START_FOLLOWING_RES;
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
        /// This class never creates the nested object, so it stays null until a caller or the
        /// deserializer assigns it.
        /// </summary>
        [ProtoMember(2, Name = "strategyFollower", IsRequired = true)]
        public ProtoCHStrategyFollower StrategyFollower { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            builder.Property(StrategyFollower, nameof(StrategyFollower));
        }

        /// <summary>
        /// Exposes the enum code as a uint for code that handles messages through IHasPayloadType.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        private ProtoCHPayloadType? __pbn__PayloadType;
    }
}
