/*
 * Describes a protobuf request keyed by a required strategy follower id, with the payload type
 * defaulting to JM_GET_UNREALIZED_FEED_REQ when unset.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMGetUnrealizedFeeReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        private ProtoCHPayloadType? __pbn__PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        /// <summary>
        /// ShouldSerializePayloadType and ResetPayloadType follow the same presence pattern as in
        /// the other messages.
        /// </summary>
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.JM_GET_UNREALIZED_FEED_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_GET_UNREALIZED_FEED_REQ;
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
        /// Required with no presence tracking: an unassigned id is sent as 0 rather than omitted.
        /// </summary>
        [ProtoMember(2, Name = "strategyFollowerId", IsRequired = true)]
        public long StrategyFollowerId { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(StrategyFollowerId)
                ;
        }

        /// <summary>
        /// Numeric payload type, used by code that sees the message only through IHasPayloadType.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
