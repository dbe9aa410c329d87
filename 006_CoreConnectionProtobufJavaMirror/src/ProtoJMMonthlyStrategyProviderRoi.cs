/*
 * Protobuf-net message pairing a month's start timestamp with a strategy provider ROI for that
 * month. Both fields are required, and Log formats the start with TimestampProperty.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMMonthlyStrategyProviderRoi : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"fromTimestamp")]
        public long FromTimestamp { get; set; }
        /// <summary>
        /// Tag numbers such as this 2 identify the field on the wire, so changing one breaks peers
        /// that read this message.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"monthStrategyProviderRoi")]
        public double MonthStrategyProviderRoi { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            builder.TimestampProperty(FromTimestamp, nameof(FromTimestamp))
                .Property(MonthStrategyProviderRoi, nameof(MonthStrategyProviderRoi));
        }
    }
}
