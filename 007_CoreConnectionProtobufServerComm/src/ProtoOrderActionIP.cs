/*
 * Pairs an order action id with an IP address string as a protobuf-net message. Both fields are
 * required, so protobuf-net always writes them, and Log reports both without presence flags.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoOrderActionIP : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        [ProtoMember(1, Name = @"actionId", IsRequired = true)]
        public long ActionId { get; set; }

        [ProtoMember(2, Name = @"actionIPAddress", IsRequired = true)]
        public string ActionIPAddress { get; set; }

        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.Property(ActionId, nameof(ActionId))
                .Property(ActionIPAddress, nameof(ActionIPAddress));
        }
    }
}
