/*
 * Groups four nested filter-settings messages and a last-update time under one symbol id as a
 * protobuf-net message. Field numbers do not follow the kinds of block: the single-feed maximum
 * spread and aggregated negative spread blocks are numbers 5 and 6, and the other two are 2 and 3.
 * A new field must take 7 or above. Log hands each nested block to the builder as one property.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common;

[ProtoContract]
public class ProtoFiltersSettingsBySymbol : IExtensible, ILoggableProtoObject
{
    private IExtension _extensionData;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref _extensionData, createIfMissing);
    }

    [ProtoMember(1, IsRequired = true, Name = @"symbolId")]
    public long SymbolId { get; set; }

    [ProtoMember(2, IsRequired = true, Name = @"singleFeedNegativeSpreadFilterSettings")]
    public ProtoSingleFeedNegativeSpreadFilterSettings SingleFeedNegativeSpreadFilterSettings { get; set; }

    [ProtoMember(3, IsRequired = true, Name = @"aggregatedFeedOffMarketFilterSettings")]
    public ProtoAggregatedFeedOffMarketFilterSettings AggregatedFeedOffMarketFilterSettings { get; set; }

    /// <summary>
    /// On the wire this is a plain long; only Log treats it as a timestamp, through
    /// TimestampProperty.
    /// </summary>
    [ProtoMember(4, IsRequired = true, Name = @"utcLastUpdateTimestamp")]
    public long UtcLastUpdateTimestamp { get; set; }

    [ProtoMember(5, IsRequired = true, Name = @"singleFeedMaximumSpreadFilterSettings")]
    public ProtoSingleFeedMaximumSpreadFilterSettings SingleFeedMaximumSpreadFilterSettings { get; set; }

    [ProtoMember(6, IsRequired = true, Name = @"aggregatedFeedNegativeSpreadFilterSettings")]
    public ProtoAggregatedFeedNegativeSpreadFilterSettings AggregatedFeedNegativeSpreadFilterSettings { get; set; }

    public void Log(IProtoLogBuilder builder)
    {
        // Logged in alphabetical name order, which differs from the field-number order above.
        builder.Property(AggregatedFeedNegativeSpreadFilterSettings, "AggregatedFeedNegativeSpreadFilterSettings");
        builder.Property(AggregatedFeedOffMarketFilterSettings, "AggregatedFeedOffMarketFilterSettings");
        builder.Property(SingleFeedMaximumSpreadFilterSettings, "SingleFeedMaximumSpreadFilterSettings");
        builder.Property(SingleFeedNegativeSpreadFilterSettings, "SingleFeedNegativeSpreadFilterSettings");
        builder.Property(SymbolId, "SymbolId");
        builder.TimestampProperty(UtcLastUpdateTimestamp, "UtcLastUpdateTimestamp");
    }
}
