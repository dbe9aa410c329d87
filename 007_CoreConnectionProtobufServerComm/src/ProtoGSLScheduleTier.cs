/*
 * Represents one GSL schedule tier as a protobuf-net message with two required int fields,
 * StartTime under tag 1 and Multiplier under tag 2. Both are always written even at zero and are
 * logged without presence flags.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoGSLScheduleTier : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        [ProtoMember(1, Name = @"startTime", IsRequired = true)]
        public int StartTime { get; set; }

        [ProtoMember(2, Name = @"multiplier", IsRequired = true)]
        public int Multiplier { get; set; }

        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.Property(StartTime, nameof(StartTime))
                .Property(Multiplier, nameof(Multiplier));
        }
    }
}
