/*
 * Holds an on/off flag, a pip threshold and an LP count as a protobuf-net message. All three
 * fields are required, so 0 and false are still written. Unknown fields read from the wire are
 * kept in the extension store and written back out.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common;

[ProtoContract]
public class ProtoAggregatedFeedOffMarketFilterSettings : IExtensible, ILoggableProtoObject
{
    private IExtension _extensionData;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref _extensionData, createIfMissing);
    }

    [ProtoMember(1, IsRequired = true, Name = @"enabled")]
    public bool Enabled { get; set; }

    [ProtoMember(2, IsRequired = true, Name = @"thresholdPips")]
    public uint ThresholdPips { get; set; }

    [ProtoMember(3, IsRequired = true, Name = @"numberOfLps")]
    public uint NumberOfLps { get; set; }

    public void Log(IProtoLogBuilder builder)
    {
        builder.Property(Enabled, "Enabled");
        // Properties are logged in alphabetical name order, not in field-number order.
        builder.Property(NumberOfLps, "NumberOfLps");
        builder.Property(ThresholdPips, "ThresholdPips");
    }
}
