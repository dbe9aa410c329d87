/*
 * Defines a protobuf-net message for a trader rank, with an id, a name, a volume and two
 * percentage shares, and a Log method that writes all five to a log builder in a fixed order.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoTraderRank : IExtensible, ILoggableProtoObject
    {
        /// <summary>
        /// Keeps fields unknown to this contract so they survive reserialization.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Marked required, so protobuf-net writes it even when it is zero.
        /// </summary>
        [ProtoMember(1, Name=@"id", IsRequired = true)]
        public int Id { get; set; }

        [ProtoMember(2, Name=@"name", IsRequired = true)]
        public string Name { get; set; }

        [ProtoMember(3, Name=@"volume", IsRequired = true)]
        public long Volume { get; set; }

        [ProtoMember(4, Name=@"parentIbPercentage", IsRequired = true)]
        public int ParentIbPercentage { get; set; }

        [ProtoMember(5, Name=@"brokerPercentage", IsRequired = true)]
        public int BrokerPercentage { get; set; }

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Volume is logged last although it is field 3, because the log order does not follow
            // the wire tags.
            protoLogger.Property(Id, "Id")
                .Property(Name, "Name")
                .Property(ParentIbPercentage, "ParentIbPercentage")
                .Property(BrokerPercentage, "BrokerPercentage")
                .Property(Volume, "Volume");
        }
    }
}
