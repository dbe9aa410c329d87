/*
 * Describes a trend bar as a protobuf-net message in which Volume is the only required member and
 * every price and time field is optional. Each optional member keeps a nullable backing field: its
 * getter substitutes a fallback, ShouldSerializeX reports presence to the serializer and to Log,
 * and ResetX makes it absent again. Log sends the two time fields through timestamp-specific
 * builder methods instead of plain Property.
 */
#region

using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

#endregion

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoTrendbar : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        private ProtoTrendbarPeriod? __pbn__Period;
        private long? __pbn__Low;
        private ulong? __pbn__DeltaOpen;
        private ulong? __pbn__DeltaClose;
        private ulong? __pbn__DeltaHigh;
        private uint? __pbn__UtcTimestampInMinutes;
        private ulong? __pbn__UtcLastUpdateTimestamp;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Always written, even when it is 0, because it is the only required field.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"volume")]
        public long Volume { get; set; }

        [ProtoMember(4, Name = @"period")]
        [DefaultValue(ProtoTrendbarPeriod.M1)]
        public ProtoTrendbarPeriod Period
        {
            // Falls back to M1, the value named in DefaultValue, when no period was set or
            // received.
            get => __pbn__Period ?? ProtoTrendbarPeriod.M1;
            set => __pbn__Period = value;
        }

        public bool ShouldSerializePeriod() => __pbn__Period != null;
        
        public void ResetPeriod() => __pbn__Period = null;

        /// <summary>
        /// Unlike the unsigned delta fields, Low is a signed long; unlike the Low of ProtoTickbar,
        /// it is optional here and reads as 0 when absent.
        /// </summary>
        [ProtoMember(5, Name = @"low")]
        public long Low
        {
            get => __pbn__Low ?? default;
            set => __pbn__Low = value;
        }

        public bool ShouldSerializeLow() => __pbn__Low != null;

        public void ResetLow() => __pbn__Low = null;

        [ProtoMember(6, Name = @"deltaOpen")]
        public ulong DeltaOpen
        {
            get => __pbn__DeltaOpen ?? default;
            set => __pbn__DeltaOpen = value;
        }

        public bool ShouldSerializeDeltaOpen() => __pbn__DeltaOpen != null;

        public void ResetDeltaOpen() => __pbn__DeltaOpen = null;

        [ProtoMember(7, Name = @"deltaClose")]
        public ulong DeltaClose
        {
            get => __pbn__DeltaClose ?? default;
            set => __pbn__DeltaClose = value;
        }

        public bool ShouldSerializeDeltaClose() => __pbn__DeltaClose != null;

        public void ResetDeltaClose() => __pbn__DeltaClose = null;

        [ProtoMember(8, Name = @"deltaHigh")]
        public ulong DeltaHigh
        {
            get => __pbn__DeltaHigh ?? default;
            set => __pbn__DeltaHigh = value;
        }

        public bool ShouldSerializeDeltaHigh() => __pbn__DeltaHigh != null;

        public void ResetDeltaHigh() => __pbn__DeltaHigh = null;

        /// <summary>
        /// Held as a uint count of minutes; an unset value reads as 0.
        /// </summary>
        [ProtoMember(9, Name = @"utcTimestampInMinutes")]
        public uint UtcTimestampInMinutes
        {
            get => __pbn__UtcTimestampInMinutes ?? default;
            set => __pbn__UtcTimestampInMinutes = value;
        }

        public bool ShouldSerializeUtcTimestampInMinutes() => __pbn__UtcTimestampInMinutes != null;

        public void ResetUtcTimestampInMinutes() => __pbn__UtcTimestampInMinutes = null;

        [ProtoMember(10, Name = @"utcLastUpdateTimestamp")]
        public ulong UtcLastUpdateTimestamp
        {
            get => __pbn__UtcLastUpdateTimestamp ?? default;
            set => __pbn__UtcLastUpdateTimestamp = value;
        }

        public bool ShouldSerializeUtcLastUpdateTimestamp() => __pbn__UtcLastUpdateTimestamp != null;

        public void ResetUtcLastUpdateTimestamp() => __pbn__UtcLastUpdateTimestamp = null;

        public void Log(IProtoLogBuilder builder)
        {
            // Every optional field is logged with its presence flag, so absent values can be told
            // apart from zero in the output.
            builder.Property(DeltaClose, ShouldSerializeDeltaClose(), "DeltaClose")
                .Property(DeltaHigh, ShouldSerializeDeltaHigh(), "DeltaHigh")
                .Property(DeltaOpen, ShouldSerializeDeltaOpen(), "DeltaOpen")
                .Property(Low, ShouldSerializeLow(), "Low")
                .Property(Period, ShouldSerializePeriod(), "Period")
                .TimestampProperty(UtcLastUpdateTimestamp, ShouldSerializeUtcLastUpdateTimestamp(), "UtcLastUpdateTimestamp")
                .TimestampInMinutesProperty((long)UtcTimestampInMinutes, ShouldSerializeUtcTimestampInMinutes(), "UtcTimestampInMinutes")
                .Property(Volume, "Volume");
        }
    }
}
