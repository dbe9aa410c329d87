/*
 * Protobuf-net message pairing a month's start timestamp with a trader ROI, laid out field for
 * field like the strategy provider monthly message. Both members are required, and Log formats the
 * start as a timestamp.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMMonthlyTraderRoi : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Because it is required, even a timestamp of 0 is written.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"fromTimestamp")]
        public long FromTimestamp { get; set; }
        [ProtoMember(2, IsRequired = true, Name = @"monthTraderRoi")]
        public double MonthTraderRoi { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            builder.TimestampProperty(FromTimestamp, nameof(FromTimestamp))
                .Property(MonthTraderRoi, nameof(MonthTraderRoi));
        }
    }
}
