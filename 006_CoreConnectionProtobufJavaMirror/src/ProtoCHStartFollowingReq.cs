/*
 * Protobuf-net request that carries a required follower id and an optional copy-existing-positions
 * flag under code CH_START_FOLLOWING_REQ. The optional flag lives in a nullable backing field. Its
 * ShouldSerialize method tells protobuf-net whether to write it, and Log passes the same flag to
 * the builder.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoCHStartFollowingReq : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;

        [DefaultValue(ProtoCHPayloadType.CH_START_FOLLOWING_REQ)]
        [ProtoMember(1, Name = "payloadType")]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_START_FOLLOWING_REQ;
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
        /// IsRequired makes protobuf-net write field 2 every time, even when the id is 0.
        /// </summary>
        [ProtoMember(2, Name = "strategyFollowerId", IsRequired = true)]
        public long StrategyFollowerId { get; set; }

        [ProtoMember(3, Name = "copyExistingPositions")]
        public bool CopyExistingPositions
        {
            // Reads false when unset. For example, a fresh request with StrategyFollowerId = 5 has
            // CopyExistingPositions false and ShouldSerializeCopyExistingPositions false, so field
            // 3 is omitted. Assigning false explicitly makes the check true, and false is then
            // written.
            get => __pbn__CopyExistingPositions.GetValueOrDefault();
            set => __pbn__CopyExistingPositions = value;
        }

        public bool ShouldSerializeCopyExistingPositions()
        {
            return __pbn__CopyExistingPositions != null;
        }

        public void ResetCopyExistingPositions()
        {
            __pbn__CopyExistingPositions = null;
        }

        public void Log(IProtoLogBuilder builder)
        {
            // The optional flag is logged with its set state; the required id is logged without
            // one.
            builder.Property(CopyExistingPositions, ShouldSerializeCopyExistingPositions(), nameof(CopyExistingPositions))
                .Property(StrategyFollowerId, nameof(StrategyFollowerId));
        }

        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        private ProtoCHPayloadType? __pbn__PayloadType;

        private bool? __pbn__CopyExistingPositions;
    }
}
