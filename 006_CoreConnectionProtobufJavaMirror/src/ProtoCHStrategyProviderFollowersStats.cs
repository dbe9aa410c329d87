/*
 * Defines a protobuf-net message with aggregate follower statistics for a strategy provider:
 * follower counts, an all-time active count and mirrored funds, plus optional live and demo splits
 * of the active count. The four core values are required and always written. The live and demo
 * counts keep nullable backing fields, so they are sent only after assignment, and Log reports
 * their presence together with their value.
 */
using ProtoBuf;
using Core.Connection.Protobuf.Common;
using System.Collections.Generic;
using Core.Connection.Protobuf.JavaMirror.Messages;


namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoCHStrategyProviderFollowersStats : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        /// <summary>
        /// Null until assigned; ResetActiveLiveFollowersCount and ResetActiveDemoFollowersCount
        /// return them to null.
        /// </summary>
        private long? __pbn__ActiveLiveFollowersCount;
        private long? __pbn__ActiveDemoFollowersCount;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "followersCount", IsRequired = true)]
        public long FollowersCount { get; set; }

        [ProtoMember(2, Name = "activeFollowersCount", IsRequired = true)]
        public long ActiveFollowersCount { get; set; }

        [ProtoMember(3, Name = "allTimeActiveFollowersCount", IsRequired = true)]
        public long AllTimeActiveFollowersCount { get; set; }

        [ProtoMember(4, Name = "mirroringFundsInUsd", IsRequired = true)]
        public long MirroringFundsInUsd { get; set; }

        /// <summary>
        /// Reads 0 while unassigned. Example: a message read without field 5 gives
        /// ActiveLiveFollowersCount 0 and ShouldSerializeActiveLiveFollowersCount false, so writing
        /// it again omits field 5 instead of sending 0.
        /// </summary>
        [ProtoMember(5, Name = "activeLiveFollowersCount", IsRequired = false)]
        public long ActiveLiveFollowersCount
        {
          get => this.__pbn__ActiveLiveFollowersCount.GetValueOrDefault();
          set => this.__pbn__ActiveLiveFollowersCount = new long?(value);
        }
        public bool ShouldSerializeActiveLiveFollowersCount()
          => this.__pbn__ActiveLiveFollowersCount.HasValue;
        public void ResetActiveLiveFollowersCount()
          => this.__pbn__ActiveLiveFollowersCount = new long?();

        [ProtoMember(6, Name = "activeDemoFollowersCount", IsRequired = false)]
        public long ActiveDemoFollowersCount
        {
          get => this.__pbn__ActiveDemoFollowersCount.GetValueOrDefault();
          set => this.__pbn__ActiveDemoFollowersCount = new long?(value);
        }
        public bool ShouldSerializeActiveDemoFollowersCount()
          => this.__pbn__ActiveDemoFollowersCount.HasValue;
        public void ResetActiveDemoFollowersCount()
          => this.__pbn__ActiveDemoFollowersCount = new long?();

        /// <summary>
        /// The optional counts pass their ShouldSerialize result, so the builder sees whether each
        /// was set; the other values pass only the value.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
          builder.Property(this.ActiveDemoFollowersCount, this.ShouldSerializeActiveDemoFollowersCount(), "ActiveDemoFollowersCount").Property(this.ActiveFollowersCount, "ActiveFollowersCount").Property(this.ActiveLiveFollowersCount, this.ShouldSerializeActiveLiveFollowersCount(), "ActiveLiveFollowersCount").Property(this.AllTimeActiveFollowersCount, "AllTimeActiveFollowersCount").Property(this.FollowersCount, "FollowersCount").Property(this.MirroringFundsInUsd, "MirroringFundsInUsd");
        }
    }
}
