/*
 * Represents one range bar as a protobuf-net message. The open price and open time are always
 * sent, while close, high and low are optional. Each optional price sits in a nullable backing
 * field, so an unset value reads as 0 but is not written, and ShouldSerialize and Reset expose and
 * clear that state. For logging, OpenTime is also converted to a DateTime by UnixTimeFormatHelper,
 * which treats it as milliseconds.
 */
using System;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension.Time;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoRangebar : IExtensible, ILoggableProtoObject
    {
        private IExtension _extensionData;
        private ulong? _close;
        private ulong? _high;
        private ulong? _low;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref _extensionData, createIfMissing);

        [ProtoMember(1, Name = "openPrice", IsRequired = true)]
        public ulong OpenPrice { get; set; }

        [ProtoMember(2, Name = "openTime", IsRequired = true)]
        public ulong OpenTime { get; set; }

        [ProtoMember(3, Name = "close", IsRequired = false)]
        public ulong Close
        {
            // Unset reads as 0, so callers should check ShouldSerializeClose before treating 0 as
            // a price; High and Low follow the same rule.
            get => _close.GetValueOrDefault();
            set => _close = value;
        }

        public bool ShouldSerializeClose() => _close.HasValue;

        public void ResetClose() => _close = null;

        [ProtoMember(4, Name = "high", IsRequired = false)]
        public ulong High
        {
            get => _high.GetValueOrDefault();
            set => _high = value;
        }

        public bool ShouldSerializeHigh() => _high.HasValue;

        public void ResetHigh() => _high = null;

        [ProtoMember(5, Name = "low", IsRequired = false)]
        public ulong Low
        {
            get => _low.GetValueOrDefault();
            set => _low = value;
        }

        public bool ShouldSerializeLow() => _low.HasValue;

        public void ResetLow() => _low = null;

        /// <summary>
        /// OpenTime is cast to long and passed as a millisecond count; for example, 1500 becomes
        /// 1500 milliseconds. The property is private and only Log uses it.
        /// </summary>
        private DateTime OpenDateTime => UnixTimeFormatHelper.GetDateTimeFromMilliseconds((long) OpenTime);

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Logs the open time both raw and converted, then the prices; low, high and close each
            // carry their set state.
            protoLogger.Property(OpenTime, "OpenTime")
                .Property(OpenDateTime, "OpenDateTime")
                .Property(OpenPrice, "OpenPrice")
                .Property(Low, ShouldSerializeLow(), "Low")
                .Property(High, ShouldSerializeHigh(), "High")
                .Property(Close, ShouldSerializeClose(), "Close");
        }
    }
}
