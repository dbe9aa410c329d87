/*
 * Carries four counters as a protobuf-net message. Every member is required, so each is written on
 * every serialize, as zero on a new instance. The class implements IExtensible but not
 * ILoggableProtoObject, so it has no Log method.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCHManagerMirroringStats : IExtensible
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        [ProtoMember(1, IsRequired = true, Name = @"accountsCount")]
        public int AccountsCount { get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"mirroredLiveVolumeInUsd")]
        public long MirroredLiveVolumeInUsd { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"realizedMirroringCommissionInUsd")]
        public long RealizedMirroringCommissionInUsd { get; set; }

        [ProtoMember(4, IsRequired = true, Name = @"unrealizedMirroringCommissionInUsd")]
        public long UnrealizedMirroringCommissionInUsd { get; set; }
    }
}
