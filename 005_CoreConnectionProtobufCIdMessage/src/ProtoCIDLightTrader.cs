/*
 * Pairs a trader id with a trader login, both required and so always written, as the item type of
 * ProtoCIDLightCtid's trader list; Log passes both to the builder, and the extension store keeps
 * any undeclared fields.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDLightTrader : global::ProtoBuf.IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"traderId")]
        public long TraderId { get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"traderLogin")]
        public long TraderLogin { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(TraderId, "TraderId")
                .Property(TraderLogin, "TraderLogin");
        }
    }
}
