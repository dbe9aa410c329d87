/*
 * Protobuf-net message for one point of a followers chart: a required timestamp plus optional demo
 * and live follower counts. Each count lives in a nullable backing field so that an unset count
 * can be told apart from zero. Protobuf-net calls the ShouldSerialize methods to skip unset
 * counts, and the Reset methods return a count to unset.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMFollowersChart : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"timestamp")]
        public long Timestamp { get; set; }

        [ProtoMember(2, Name = @"demoFollowersCount")]
        public long DemoFollowersCount
        {
            // Reads 0 when unset, so check ShouldSerializeDemoFollowersCount to tell that from a
            // real zero.
            get => __pbn__DemoFollowersCount.GetValueOrDefault();
            set => __pbn__DemoFollowersCount = value;
        }

        public bool ShouldSerializeDemoFollowersCount() => __pbn__DemoFollowersCount != null;
        public void ResetDemoFollowersCount() => __pbn__DemoFollowersCount = null;

        [ProtoMember(3, Name = @"liveFollowersCount")]
        public long LiveFollowersCount
        {
            get => __pbn__LiveFollowersCount.GetValueOrDefault();
            set => __pbn__LiveFollowersCount = value;
        }

        public bool ShouldSerializeLiveFollowersCount() => __pbn__LiveFollowersCount != null;
        public void ResetLiveFollowersCount() => __pbn__LiveFollowersCount = null;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // The counts are logged through their getters, so an unset count shows as 0.
            protoLogger.TimestampProperty(Timestamp, nameof(Timestamp));
            protoLogger.Property(DemoFollowersCount, nameof(DemoFollowersCount));
            protoLogger.Property(LiveFollowersCount, nameof(LiveFollowersCount));
        }

        private long? __pbn__DemoFollowersCount;
        private long? __pbn__LiveFollowersCount;
    }
}
