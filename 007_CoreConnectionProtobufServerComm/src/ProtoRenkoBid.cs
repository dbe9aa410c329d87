/*
 * Carries one bid price and its millisecond timestamp as a protobuf-net message, with both fields
 * required. DateTime converts the timestamp for display, and Log records all three values.
 */
using System;
using Core.Framework.Extension.Time;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoRenkoBid : IExtensible, ILoggableProtoObject
    {
        private IExtension _extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref _extensionData, createIfMissing);

        [ProtoMember(1, Name = "price", IsRequired = true)]
        public ulong Price { get; set; }

        [ProtoMember(2, Name = "timestamp", IsRequired = true)]
        public ulong Timestamp { get; set; }

        /// <summary>
        /// Has no ProtoMember, so it is never serialized; it is recomputed on each read from
        /// Timestamp, cast to long.
        /// </summary>
        public DateTime DateTime => UnixTimeFormatHelper.GetDateTimeFromMilliseconds((long) Timestamp);

        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.Property(Price, "Price")
                .Property(Timestamp, "Timestamp")
                .Property(DateTime, "DateTime");
        }
    }
}
