/*
 * Represents a holiday as a protobuf-net message. An id, name, time zone, date and recurrence flag
 * are always written, alongside an optional description and optional start and end seconds. Each
 * optional value lives in a nullable backing field, reads as a default when unset, and is written
 * only when its ShouldSerialize method returns true. Log reports every field to the log builder.
 */
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoHoliday : IExtensible, Connection.Protobuf.Common.ILoggableProtoObject
    {
        [ProtoMember(1, Name = @"holidayId", IsRequired = true)]
        public long HolidayId { get; set; }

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

        [ProtoMember(5, Name = @"holidayDate", IsRequired = true)]
        public long HolidayDate { get; set; }

        /// <summary>
        /// Required, so false is written explicitly rather than left out.
        /// </summary>
        [ProtoMember(6, Name = @"isRecurring", IsRequired = true)]
        public bool IsRecurring { get; set; }

        /// <summary>
        /// Unset reads as 0, the same as an explicit 0; only ShouldSerializeStartSecond separates
        /// the two, and ResetStartSecond returns it to absent. EndSecond below follows the same
        /// rules.
        /// </summary>
        [ProtoMember(7, Name = @"startSecond")]
        public int StartSecond
        {
            get => __pbn__StartSecond.GetValueOrDefault();
            set => __pbn__StartSecond = value;
        }
        public bool ShouldSerializeStartSecond() => __pbn__StartSecond != null;
        public void ResetStartSecond() => __pbn__StartSecond = null;
        private int? __pbn__StartSecond;

        [ProtoMember(8, Name = @"endSecond")]
        public int EndSecond
        {
            get => __pbn__EndSecond.GetValueOrDefault();
            set => __pbn__EndSecond = value;
        }
        public bool ShouldSerializeEndSecond() => __pbn__EndSecond != null;
        public void ResetEndSecond() => __pbn__EndSecond = null;
        private int? __pbn__EndSecond;

        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Passes presence flags for Description, EndSecond and StartSecond only; this type has no
        /// timestamp, so TimestampProperty is not used.
        /// </summary>
        public void Log(Connection.Protobuf.Common.IProtoLogBuilder builder)
        {
            builder
                .Property(Description, ShouldSerializeDescription(), nameof(Description))
                .Property(EndSecond, ShouldSerializeEndSecond(), nameof(EndSecond))
                .Property(HolidayDate, nameof(HolidayDate))
                .Property(HolidayId, nameof(HolidayId))
                .Property(IsRecurring, nameof(IsRecurring))
                .Property(Name, nameof(Name))
                .Property(ScheduleTimeZone, nameof(ScheduleTimeZone))
                .Property(StartSecond, ShouldSerializeStartSecond(), nameof(StartSecond));
        }
    }
}
