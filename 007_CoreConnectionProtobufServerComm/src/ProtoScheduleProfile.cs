/*
 * Describes a schedule profile as a protobuf-net message. It has a required id, name and time
 * zone, an optional description and timestamp, and a repeated list of ProtoInterval entries.
 * Optional scalars use nullable backing fields whose ShouldSerialize methods decide whether they
 * are written, and Log passes the list to ListProperty.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoScheduleProfile : IExtensible, Connection.Protobuf.Common.ILoggableProtoObject
    {
        [ProtoMember(1, Name = @"scheduleProfileId", IsRequired = true)]
        public long ScheduleProfileId { get; set; }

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

        [ProtoMember(4, Name = @"scheduleTimeZone", IsRequired = true)]
        public string ScheduleTimeZone { get; set; }

        /// <summary>
        /// Get-only and created empty, so it is never null and callers add to it rather than
        /// replace it; protobuf-net fills it as a repeated field, appending each interval it reads,
        /// and an empty list writes nothing for tag 5.
        /// </summary>
        [ProtoMember(5, Name = @"interval")]
        public List<ProtoInterval> Interval { get; } = new List<ProtoInterval>();

        [ProtoMember(6, Name = @"utcLastUpdateTimestamp", IsRequired = false)]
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
        /// The interval list goes through ListProperty without a presence flag, since for a
        /// repeated field an empty list already means absent.
        /// </summary>
        public void Log(Connection.Protobuf.Common.IProtoLogBuilder builder)
        {
            builder
                .Property(Description, ShouldSerializeDescription(), nameof(Description))
                .ListProperty(Interval, nameof(Interval))
                .Property(Name, nameof(Name))
                .Property(ScheduleProfileId, nameof(ScheduleProfileId))
                .Property(ScheduleTimeZone, nameof(ScheduleTimeZone))
                .TimestampProperty(UtcLastUpdateTimestamp, ShouldSerializeUtcLastUpdateTimestamp(), nameof(UtcLastUpdateTimestamp));
        }
    }
}
