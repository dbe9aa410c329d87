/*
 * Defines a protobuf-net message holding one timestamped sample of active follower counts: the
 * total, the live count and the demo count. All four members are required, so each is written on
 * every serialization even when it is zero. Log passes the counts to the builder as plain
 * properties and the timestamp through TimestampProperty.
 */
using ProtoBuf;

using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoCHStrategyProviderFollowersHistStats : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;

        /// <summary>
        /// Unknown fields read from the wire are kept here, so a read-then-write round trip
        /// preserves them.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "utcTimestamp", IsRequired = true)]
        public long UtcTimestamp { get; set; }

        [ProtoMember(2, Name = "activeFollowersCount", IsRequired = true)]
        public long ActiveFollowersCount { get; set; }

        [ProtoMember(3, Name = "activeLiveFollowersCount", IsRequired = true)]
        public long ActiveLiveFollowersCount { get; set; }

        [ProtoMember(4, Name = "activeDemoFollowersCount", IsRequired = true)]
        public long ActiveDemoFollowersCount { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            builder.Property(ActiveDemoFollowersCount, "ActiveDemoFollowersCount")
                   .Property(ActiveFollowersCount, "ActiveFollowersCount")
                   .Property(ActiveLiveFollowersCount, "ActiveLiveFollowersCount")
                   .TimestampProperty(UtcTimestamp, "UtcTimestamp");
        }
    }
}
