/*
 * Carries a time zone string and two unsigned minute counts as a protobuf-net message of three
 * required fields, and logs them through an IProtoLogBuilder chain. With no nullable backing
 * fields there are no ShouldSerialize or Reset methods, so all three fields are written on every
 * serialization.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoFuturesSettings : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// No initializer, so the value stays null until it is assigned.
        /// </summary>
        [ProtoMember(1, Name = @"datesTimeZone", IsRequired = true)]
        public string DatesTimeZone { get; set; }
        [ProtoMember(2, Name = @"lastTradeTimestampInMinutes", IsRequired = true)]
        public uint LastTradeTimestampInMinutes { get; set; }
        [ProtoMember(3, Name = @"expirationTimestampInMinutes", IsRequired = true)]
        public uint ExpirationTimestampInMinutes { get; set; }

        /// <summary>
        /// Both minute values are handed to TimestampProperty rather than Property, and none of the
        /// three calls carries a presence flag.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(
                    DatesTimeZone,
                    nameof(DatesTimeZone))
                .TimestampProperty(
                    ExpirationTimestampInMinutes,
                    nameof(ExpirationTimestampInMinutes))
                .TimestampProperty(
                    LastTradeTimestampInMinutes,
                    nameof(LastTradeTimestampInMinutes));
        }
    }
}
