/*
 * Protobuf-net message describing a strategy ROI over one period bounded by from and to
 * timestamps. It carries the end-of-period ROI plus the max and min period ROI. All five fields
 * are required, so each is written on serialization even at zero. Log formats both bounds with
 * TimestampProperty and the three ROI doubles as plain properties.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMStrategyProviderRoi : IExtensible, ILoggableProtoObject
    {
        /// <summary>
        /// Holds unknown wire fields so that they survive a read and re-write; it stays null until
        /// protobuf-net asks for it with createIfMissing.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"fromTimestamp")]
        public long FromTimestamp { get; set; }
        [ProtoMember(2, IsRequired = true, Name = @"toTimestamp")]
        public long ToTimestamp { get; set; }
        [ProtoMember(3, IsRequired = true, Name = @"endOfPeriodStrategyRoi")]
        public double EndOfPeriodStrategyRoi { get; set; }
        [ProtoMember(4, IsRequired = true, Name = @"maxPeriodStrategyRoi")]
        public double MaxPeriodStrategyRoi { get; set; }
        [ProtoMember(5, IsRequired = true, Name = @"minPeriodStrategyRoi")]
        public double MinPeriodStrategyRoi { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            builder.Property(EndOfPeriodStrategyRoi, nameof(EndOfPeriodStrategyRoi))
                .TimestampProperty(FromTimestamp, nameof(FromTimestamp))
                .Property(MaxPeriodStrategyRoi, nameof(MaxPeriodStrategyRoi))
                .Property(MinPeriodStrategyRoi, nameof(MinPeriodStrategyRoi))
                .TimestampProperty(ToTimestamp, nameof(ToTimestamp));
        }
    }
}
