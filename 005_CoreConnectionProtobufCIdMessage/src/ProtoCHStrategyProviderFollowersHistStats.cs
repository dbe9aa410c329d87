/*
 * Carries one timestamped sample of follower counts as a protobuf-net message; all four members
 * are required and always written. Log passes the three counts to Property and UtcTimestamp to
 * TimestampProperty, in alphabetical order of property name.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCHStrategyProviderFollowersHistStats : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        /// <summary>
        /// Required members are sent even when never assigned, so a new instance writes 0 here and
        /// in each count.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"utcTimestamp")]
        public long UtcTimestamp { get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"activeFollowersCount")]
        public long ActiveFollowersCount { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"activeLiveFollowersCount")]
        public long ActiveLiveFollowersCount { get; set; }

        [ProtoMember(4, IsRequired = true, Name = @"activeDemoFollowersCount")]
        public long ActiveDemoFollowersCount { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(ActiveDemoFollowersCount, nameof(ActiveDemoFollowersCount))
                .Property(ActiveFollowersCount, nameof(ActiveFollowersCount))
                .Property(ActiveLiveFollowersCount, nameof(ActiveLiveFollowersCount))
                .TimestampProperty(UtcTimestamp, nameof(UtcTimestamp));
        }
    }
}
