/*
 * Protobuf message pairing a time frame with a ROI value. Both fields are required, so there are
 * no nullable backing fields or ShouldSerialize methods, and Log writes both fields without
 * presence flags.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMPeriodTWRoi : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Uses ProtoTimeFrameRoi and is written under field number 1 as that enum's integer value.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"timeFrameRoi")]
        public ProtoTimeFrameRoi TimeFrameRoi{ get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"roi")]
        public long Roi{ get; set; }

        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.Property(Roi, "Roi")
                .Property(TimeFrameRoi, "TimeFrameRoi");
        }
    }
}
