/*
 * Protobuf-net message giving a trader's ROI over one period between from and to timestamps: the
 * end-of-period ROI with its max and min over the period, all as doubles. It mirrors the strategy
 * provider period ROI message with shorter field names, and every field is required and always
 * written.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMTraderRoi : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"fromTimestamp")]
        public long FromTimestamp { get; set; }
        [ProtoMember(2, IsRequired = true, Name = @"toTimestamp")]
        public long ToTimestamp { get; set; }
        [ProtoMember(3, IsRequired = true, Name = @"endOfPeriodRoi")]
        public double EndOfPeriodRoi { get; set; }
        [ProtoMember(4, IsRequired = true, Name = @"maxPeriodRoi")]
        public double MaxPeriodRoi { get; set; }
        [ProtoMember(5, IsRequired = true, Name = @"minPeriodRoi")]
        public double MinPeriodRoi { get; set; }

        /// <summary>
        /// Only the two bounds use TimestampProperty; the three ROI doubles go through plain
        /// Property.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder.Property(EndOfPeriodRoi, nameof(EndOfPeriodRoi))
                .TimestampProperty(FromTimestamp, nameof(FromTimestamp))
                .Property(MaxPeriodRoi, nameof(MaxPeriodRoi))
                .Property(MinPeriodRoi, nameof(MinPeriodRoi))
                .TimestampProperty(ToTimestamp, nameof(ToTimestamp));
        }
    }
}
