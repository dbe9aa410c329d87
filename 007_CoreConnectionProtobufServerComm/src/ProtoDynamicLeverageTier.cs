/*
 * Represents one leverage tier as a protobuf-net message with two required fields, Volume under
 * tag 1 and Leverage under tag 2. Both are always written even when zero, and Log reports both
 * without presence flags.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoDynamicLeverageTier : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        [ProtoMember(1, Name = @"volume", IsRequired = true)]
        public long Volume { get; set; }

        [ProtoMember(2, Name = @"leverage", IsRequired = true)]
        public int Leverage { get; set; }

        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.Property(Volume, nameof(Volume))
                .Property(Leverage, nameof(Leverage));
        }
    }
}
