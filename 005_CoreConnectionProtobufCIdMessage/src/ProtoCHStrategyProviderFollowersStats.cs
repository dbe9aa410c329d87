/*
 * Carries a provider's follower counts and mirrored funds as a protobuf-net message;
 * ProtoCHStrategyProvider holds one in FollowersStats. Four members are required and always
 * written. ActiveLiveFollowersCount and ActiveDemoFollowersCount keep nullable backing fields, so
 * a received message shows whether that split was sent only through their ShouldSerialize methods.
 * Log passes those two together with their set flags.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCHStrategyProviderFollowersStats : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        [ProtoMember(1, IsRequired = true, Name = @"followersCount")]
        public long FollowersCount { get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"activeFollowersCount")]
        public long ActiveFollowersCount { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"allTimeActiveFollowersCount")]
        public long AllTimeActiveFollowersCount { get; set; }

        [ProtoMember(4, IsRequired = true, Name = @"mirroringFundsInUsd")]
        public long MirroringFundsInUsd { get; set; }

        /// <summary>
        /// Null means unset. Example: a new instance reads 0 with
        /// ShouldSerializeActiveLiveFollowersCount false, and nothing is written for tag 5.
        /// Assigning 0 keeps the read value at 0 but flips the flag to true, so 0 is written.
        /// ResetActiveLiveFollowersCount returns the field to the first state.
        /// </summary>
        private long? __pbn__ActiveLiveFollowersCount;

        [ProtoMember(5, Name = @"activeLiveFollowersCount")]
        public long ActiveLiveFollowersCount
        {
            get { return __pbn__ActiveLiveFollowersCount ?? default(long); }
            set { __pbn__ActiveLiveFollowersCount = value; }
        }

        public bool ShouldSerializeActiveLiveFollowersCount()
        {
            return __pbn__ActiveLiveFollowersCount != null;
        }

        public void ResetActiveLiveFollowersCount()
        {
            __pbn__ActiveLiveFollowersCount = null;
        }

        /// <summary>
        /// Same rules as ActiveLiveFollowersCount, for tag 6.
        /// </summary>
        private long? __pbn__ActiveDemoFollowersCount;

        [ProtoMember(6, Name = @"activeDemoFollowersCount")]
        public long ActiveDemoFollowersCount
        {
            get { return __pbn__ActiveDemoFollowersCount ?? default(long); }
            set { __pbn__ActiveDemoFollowersCount = value; }
        }

        public bool ShouldSerializeActiveDemoFollowersCount()
        {
            return __pbn__ActiveDemoFollowersCount != null;
        }

        public void ResetActiveDemoFollowersCount()
        {
            __pbn__ActiveDemoFollowersCount = null;
        }

        /// <summary>
        /// Calls follow alphabetical order of property name, and only the two optional counts pass
        /// a set flag.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(ActiveDemoFollowersCount, ShouldSerializeActiveDemoFollowersCount(),
                    nameof(ActiveDemoFollowersCount))
                .Property(ActiveFollowersCount, nameof(ActiveFollowersCount))
                .Property(ActiveLiveFollowersCount, ShouldSerializeActiveLiveFollowersCount(),
                    nameof(ActiveLiveFollowersCount))
                .Property(AllTimeActiveFollowersCount, nameof(AllTimeActiveFollowersCount))
                .Property(FollowersCount, nameof(FollowersCount))
                .Property(MirroringFundsInUsd, nameof(MirroringFundsInUsd));
        }
    }
}
