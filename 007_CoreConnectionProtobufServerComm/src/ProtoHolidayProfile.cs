/*
 * Holds a holiday profile as a protobuf-net message with two required identifying fields, an
 * optional description, a packed array of holiday ids and an optional last-update time. Log walks
 * all five through IProtoLogBuilder. The optional values keep nullable backing fields, so their
 * ShouldSerialize methods can report presence to both the serializer and the logger.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoHolidayProfile : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"holidayProfileId", IsRequired = true)]
        public long HolidayProfileId { get; set; }
        [ProtoMember(2, Name = @"name", IsRequired = true)]
        public string Name { get; set; }
        [ProtoMember(3, Name = @"description")]
        [DefaultValue("")]
        public string Description
        {
            // An unset description reads as ""; assigning null has the same effect as
            // ResetDescription, while assigning "" marks the field present.
            get => __pbn__Description ?? "";
            set => __pbn__Description = value;
        }
        public bool ShouldSerializeDescription() => __pbn__Description != null;
        public void ResetDescription() => __pbn__Description = null;
        private string __pbn__Description;

        /// <summary>
        /// Packed encoding writes all ids as one length-delimited field instead of one tag per
        /// value. Unlike the list members in the other profile types, this array has no initializer
        /// and is null until it is assigned or read from the wire.
        /// </summary>
        [ProtoMember(4, Name = @"holidayId", IsPacked = true)]
        public long[] HolidayId { get; set; }
        /// <summary>
        /// Reads 0 when unset; ShouldSerializeUtcLastUpdateTimestamp separates that case from a
        /// stored 0, which is still written as field 5.
        /// </summary>
        [ProtoMember(5, Name = @"utcLastUpdateTimestamp")]
        public long UtcLastUpdateTimestamp
        {
            get => __pbn__UtcLastUpdateTimestamp.GetValueOrDefault();
            set => __pbn__UtcLastUpdateTimestamp = value;
        }
        public bool ShouldSerializeUtcLastUpdateTimestamp() => __pbn__UtcLastUpdateTimestamp != null;
        public void ResetUtcLastUpdateTimestamp() => __pbn__UtcLastUpdateTimestamp = null;
        private long? __pbn__UtcLastUpdateTimestamp;

        /// <summary>
        /// Order is alphabetical by name. The array goes to ListProperty with no options, and the
        /// timestamp goes to TimestampProperty with its presence flag.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(
                    Description,
                    ShouldSerializeDescription(),
                    nameof(Description))
                .ListProperty(
                    HolidayId,
                    nameof(HolidayId),
                    ListPropertyOptions.None)
                .Property(
                    HolidayProfileId,
                    nameof(HolidayProfileId))
                .Property(
                    Name,
                    nameof(Name))
                .TimestampProperty(
                    UtcLastUpdateTimestamp,
                    ShouldSerializeUtcLastUpdateTimestamp(),
                    nameof(UtcLastUpdateTimestamp));
        }
    }
}
