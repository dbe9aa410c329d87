/*
 * Pairs a trader id with a request time as a protobuf-net message whose two fields are both
 * required. Log sends RequestTimestamp through TimestampProperty and TraderId through plain
 * Property, so only the time gets timestamp handling.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common;

[ProtoContract]
public class ProtoIbBecomingRequest : IExtensible, ILoggableProtoObject
{
    private IExtension _extensionData;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref _extensionData, createIfMissing);
    }

    [ProtoMember(1, IsRequired = true, Name = @"traderId")]
    public long TraderId { get; set; }

    [ProtoMember(2, IsRequired = true, Name = @"requestTimestamp")]
    public long RequestTimestamp { get; set; }

    public void Log(IProtoLogBuilder builder)
    {
        builder.TimestampProperty(RequestTimestamp, "RequestTimestamp");
        builder.Property(TraderId, "TraderId");
    }
}
