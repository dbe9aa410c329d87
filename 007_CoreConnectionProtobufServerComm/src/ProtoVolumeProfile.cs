/*
 * Represents a volume profile as a protobuf-net message. It has required minimum, step and maximum
 * values for both volume and stake, a maximum exposure, an id and a name, plus an optional
 * description and last-update timestamp. Optional values sit in nullable backing fields and are
 * written only when their ShouldSerialize methods return true. Log reports all of them to the log
 * builder.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoVolumeProfile : IExtensible, Connection.Protobuf.Common.ILoggableProtoObject
    {
        [ProtoMember(1, Name = @"volumeProfileId", IsRequired = true)]
        public long VolumeProfileId { get; set; }

        [ProtoMember(2, Name = @"name", IsRequired = true)]
        public string Name { get; set; }

        [ProtoMember(3, Name = @"description"), DefaultValue("")]
        public string Description
        {
            get => __pbn__Description ?? "";
            set => __pbn__Description = value;
        }
        public bool ShouldSerializeDescription() => __pbn__Description != null;
        public void ResetDescription() => __pbn__Description = null;
        private string __pbn__Description;

        /// <summary>
        /// The six volume and stake limits are signed longs and always written, as 0 when never
        /// set; the class stores them as given, without relating minimum, step and maximum to one
        /// another.
        /// </summary>
        [ProtoMember(4, Name = @"minVolume", IsRequired = true)]
        public long MinVolume { get; set; }

        [ProtoMember(5, Name = @"stepVolume", IsRequired = true)]
        public long StepVolume { get; set; }

        [ProtoMember(6, Name = @"maxVolume", IsRequired = true)]
        public long MaxVolume { get; set; }

        [ProtoMember(7, Name = @"minStake", IsRequired = true)]
        public long MinStake { get; set; }

        [ProtoMember(8, Name = @"stepStake", IsRequired = true)]
        public long StepStake { get; set; }

        [ProtoMember(9, Name = @"maxStake", IsRequired = true)]
        public long MaxStake { get; set; }

        /// <summary>
        /// MaxExposure is the only unsigned 64-bit field here, so it cannot be negative and can
        /// exceed long.MaxValue.
        /// </summary>
        [ProtoMember(10, Name = @"maxExposure", IsRequired = true)]
        public ulong MaxExposure { get; set; }

        [ProtoMember(11, Name = @"utcLastUpdateTimestamp", IsRequired = false)]
        public long UtcLastUpdateTimestamp
        {
            get => __pbn__UtcLastUpdateTimestamp.GetValueOrDefault();
            set => __pbn__UtcLastUpdateTimestamp = value;
        }
        public bool ShouldSerializeUtcLastUpdateTimestamp() => __pbn__UtcLastUpdateTimestamp != null;
        public void ResetUtcLastUpdateTimestamp() => __pbn__UtcLastUpdateTimestamp = null;
        private long? __pbn__UtcLastUpdateTimestamp;

        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Calls run in alphabetical order, so the timestamp comes before VolumeProfileId; only
        /// Description and the timestamp carry presence flags.
        /// </summary>
        public void Log(Connection.Protobuf.Common.IProtoLogBuilder builder)
        {
            builder
                .Property(Description, ShouldSerializeDescription(), nameof(Description))
                .Property(MaxExposure, nameof(MaxExposure))
                .Property(MaxStake, nameof(MaxStake))
                .Property(MaxVolume, nameof(MaxVolume))
                .Property(MinStake, nameof(MinStake))
                .Property(MinVolume, nameof(MinVolume))
                .Property(Name, nameof(Name))
                .Property(StepStake, nameof(StepStake))
                .Property(StepVolume, nameof(StepVolume))
                .TimestampProperty(UtcLastUpdateTimestamp, ShouldSerializeUtcLastUpdateTimestamp(), nameof(UtcLastUpdateTimestamp))
                .Property(VolumeProfileId, nameof(VolumeProfileId));
        }
    }
}
