/*
 * Protobuf-net message giving a trader's time-weighted ROI at one timestamp. The trader is
 * identified by a nested ProtoJMTrader message rather than a bare id, and all three fields are
 * required.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMTWRoiByTrader : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"trader")]
        public ProtoJMTrader Trader { get; set; }
        [ProtoMember(2, IsRequired = true, Name = @"timestamp")]
        public long Timestamp { get; set; }
        [ProtoMember(3, IsRequired = true, Name = @"traderTimeWeightedRoi")]
        public long TraderTimeWeightedRoi { get; set; }

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Hands over the nested Trader object whole; ProtoJMTrader implements
            // ILoggableProtoObject with its own Log.
            protoLogger.Property(Trader, nameof(Trader))
                .Property(Timestamp, nameof(Timestamp))
                .Property(TraderTimeWeightedRoi, nameof(TraderTimeWeightedRoi));
        }
    }
}
