/*
 * Defines a protobuf-net message for one offset deal, the element type of
 * ProtoLightClosingDeal.OffsetDeals. The deal id, filled volume and Unix-millisecond execution
 * time are required. The execution price and unsigned stake are optional, each held in a nullable
 * backing value whose ShouldSerialize and Reset methods control whether the serializer writes it.
 * Log reports all five fields, passing presence flags for the optional pair.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common;

[ProtoContract]
public class
    ProtoLightOffsetDeal : IExtensible, ILoggableProtoObject
{
    private IExtension? __pbn__extensionData;

    IExtension? IExtensible.GetExtensionObject(bool createIfMissing)
        => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    [ProtoMember(1, Name = "dealId", IsRequired = true)]
    public long DealId { get; set; }

    [ProtoMember(2, Name = "filledVolume", IsRequired = true)]
    public long FilledVolume { get; set; }

    /// <summary>
    /// Required, so it is written even when 0. Unlike the price, it has no presence flag to
    /// separate 0 from unset.
    /// </summary>
    [ProtoMember(3, Name = "executionTimestamp", IsRequired = true)]
    public long ExecutionTimestamp { get; set; }

    /// <summary>
    /// An optional price that reads 0.0 when unset. Only ShouldSerializeExecutionPrice
    /// distinguishes a zero price from a missing one.
    /// </summary>
    [ProtoMember(4, Name = "executionPrice")]
    public double ExecutionPrice
    {
        get => __pbn__ExecutionPrice.GetValueOrDefault();
        set => __pbn__ExecutionPrice = value;
    }
    
    private double? __pbn__ExecutionPrice;

    public bool ShouldSerializeExecutionPrice()
        => __pbn__ExecutionPrice != null;

    public void ResetExecutionPrice()
    {
        __pbn__ExecutionPrice = null;
    }

    /// <summary>
    /// An unsigned stake that reads 0 when unset. ResetStake, not assigning 0, is what removes it
    /// from the output.
    /// </summary>
    [ProtoMember(5, Name = "stake")]
    public ulong Stake
    {
        get => __pbn__Stake.GetValueOrDefault();
        set => __pbn__Stake = value;
    }

    private ulong? __pbn__Stake;

    public bool ShouldSerializeStake()
        => __pbn__Stake != null;

    public void ResetStake()
    {
        __pbn__Stake = null;
    }

    /// <summary>
    /// Logs the object's properties using a specified proto logger.
    /// </summary>
    /// <param name="builder">The proto logger to use for logging the object's properties.</param>
    /// <remarks>
    /// Sample:
    /// <code>
    /// {
    ///   "DealId": 1,
    ///   "ExecutionPrice": 1.08569,
    ///   "ExecutionTimestamp": 1735689600000,
    ///   "FilledVolume": 0,
    ///   "Stake": 113200
    /// }
    /// </code>
    /// </remarks>
    public void Log(IProtoLogBuilder builder)
    {
        // Alphabetical order by property name. Only the two optional fields pass their
        // ShouldSerialize flag.
        builder.Property(DealId, nameof(DealId))
            .Property(ExecutionPrice, ShouldSerializeExecutionPrice(), nameof(ExecutionPrice))
            .TimestampProperty(ExecutionTimestamp, nameof(ExecutionTimestamp))
            .Property(FilledVolume, nameof(FilledVolume))
            .Property(Stake, ShouldSerializeStake(), nameof(Stake));
    }
}
