/*
 * Protobuf-net message giving a strategy provider's time-weighted ROI at one timestamp, keyed by
 * provider id. All three fields are required, and the ROI is carried as a long rather than the
 * double used by the period ROI messages.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMTWRoiByProvider : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"strategyProviderId")]
        public long StrategyProviderId { get; set; }
        [ProtoMember(2, IsRequired = true, Name = @"timestamp")]
        public long Timestamp { get; set; }
        [ProtoMember(3, IsRequired = true, Name = @"providerTimeWeightedRoi")]
        public long ProviderTimeWeightedRoi { get; set; }

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Unlike the chained Log methods, each call here is a separate statement on
            // protoLogger, and the timestamp goes through plain Property.
            protoLogger.Property(StrategyProviderId, nameof(StrategyProviderId));
            protoLogger.Property(ProviderTimeWeightedRoi, nameof(ProviderTimeWeightedRoi));
            protoLogger.Property(Timestamp, nameof(Timestamp));
        }
    }
}
