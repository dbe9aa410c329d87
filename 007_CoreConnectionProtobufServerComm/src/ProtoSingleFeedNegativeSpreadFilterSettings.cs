/*
 * An on/off flag and a pip threshold, both required, so both are serialized even when false or 0.
 * The same message type is nested as field 2 of ProtoFiltersSettingsBySymbol, and Log passes both
 * values to the builder.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common;

[ProtoContract]
public class ProtoSingleFeedNegativeSpreadFilterSettings : IExtensible, ILoggableProtoObject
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

    public void Log(IProtoLogBuilder builder)
    {
        builder.Property(Enabled, "Enabled");
        builder.Property(ThresholdPips, "ThresholdPips");
    }
}
