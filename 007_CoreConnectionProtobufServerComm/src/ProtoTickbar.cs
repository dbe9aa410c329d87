/*
 * Describes a tick bar as a protobuf-net message in which Low, DeltaOpen, DeltaHigh and
 * CreateTimestamp are required, and Period, DeltaClose and Volume are optional nullable fields. An
 * unset optional field reads as a fallback value, is left off the wire and is flagged absent in
 * Log. GetCreationStamp turns CreateTimestamp into a DateTime for IStampable.
 */
using System;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Time;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoTickbar : IExtensible, IStampable<DateTime>, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        private ProtoTickbarPeriod? __pbn__Period;
        private ulong? __pbn__DeltaClose;
        private uint? __pbn__Volume;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"period")]
        [DefaultValue(ProtoTickbarPeriod.T2)]
        public ProtoTickbarPeriod Period
        {
            // Falls back to T2, matching the DefaultValue attribute, so an unset Period and an
            // explicit T2 read the same; only ShouldSerializePeriod separates them.
            get => __pbn__Period ?? ProtoTickbarPeriod.T2;
            set => __pbn__Period = value;
        }

        public bool ShouldSerializePeriod() => __pbn__Period != null;
        public void ResetPeriod() => __pbn__Period = null;

        [ProtoMember(2, IsRequired = true, Name = @"low")]
        public ulong Low { get; set; }

        /// <summary>
        /// Low and the delta fields are stored as separate unsigned values; this class never adds
        /// them together.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"deltaOpen")]
        public ulong DeltaOpen { get; set; }

        [ProtoMember(4, Name = @"deltaClose")]
        public ulong DeltaClose
        {
            get => __pbn__DeltaClose ?? default;
            set => __pbn__DeltaClose = value;
        }

        public bool ShouldSerializeDeltaClose() => __pbn__DeltaClose != null;
        public void ResetDeltaClose() => __pbn__DeltaClose = null;

        [ProtoMember(5, IsRequired = true, Name = @"deltaHigh")]
        public ulong DeltaHigh { get; set; }

        [ProtoMember(6, IsRequired = true, Name = @"createTimestamp")]
        public ulong CreateTimestamp { get; set; }

        [ProtoMember(7, Name = @"volume")]
        public uint Volume
        {
            get => __pbn__Volume ?? default;
            set => __pbn__Volume = value;
        }

        public bool ShouldSerializeVolume() => __pbn__Volume != null;
        public void ResetVolume() => __pbn__Volume = null;

        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.Property(CreateTimestamp, "CreateTimestamp")
                .Property(DeltaClose, ShouldSerializeDeltaClose(), "DeltaClose")
                .Property(DeltaHigh, "DeltaHigh")
                .Property(DeltaOpen, "DeltaOpen")
                .Property(Low, "Low")
                .Property(Period, ShouldSerializePeriod(), "Period")
                .Property(Volume, ShouldSerializeVolume(), "Volume");
        }

        /// <summary>
        /// CreateTimestamp is unsigned on the wire but the helper takes a long, so it is cast
        /// before the conversion from milliseconds.
        /// </summary>
        public DateTime GetCreationStamp() => UnixTimeFormatHelper.GetDateTimeFromMilliseconds((long) CreateTimestamp);
    }
}
