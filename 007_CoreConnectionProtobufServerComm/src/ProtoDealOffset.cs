/*
 * Defines a protobuf-net message for an offset against a deal. The deal id and volume are required
 * and always written. The unsigned stake, the execution time in Unix milliseconds and the
 * execution price are each optional. Every optional field keeps a nullable backing value: its
 * ShouldSerialize method tells the serializer whether to write it, and its Reset method clears it.
 * Log records all five fields and passes the presence flag for each optional one.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common;

[ProtoContract]
public class ProtoDealOffset : IExtensible, ILoggableProtoObject
{
    private IExtension? __pbn__extensionData;

    IExtension? IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    [ProtoMember(1, Name = "dealId", IsRequired = true)]
    public long DealId { get; set; }

    /// <summary>
    /// Required, so protobuf-net writes it even when it is 0. There is no presence tracking, so 0
    /// and "never set" look the same.
    /// </summary>
    [ProtoMember(2, Name = "volume", IsRequired = true)]
    public long Volume { get; set; }

    /// <summary>
    /// The stake is unsigned, so it cannot hold a negative value. It reads as 0 when unset.
    /// </summary>
    [ProtoMember(3, Name = "stake")]
    public ulong Stake
    {
        get => __pbn__Stake.GetValueOrDefault();
        set => __pbn__Stake = value;
    }

    private ulong? __pbn__Stake;

    public bool ShouldSerializeStake()
    {
        return __pbn__Stake != null;
    }

    public void ResetStake()
    {
        __pbn__Stake = null;
    }

    /// <summary>
    /// An unset time reads as 0. Log therefore passes ShouldSerializeExecutionTimestamp with the
    /// value, so an absent time can be told apart from an epoch-zero one.
    /// </summary>
    [ProtoMember(4, Name = "executionTimestamp")]
    public long ExecutionTimestamp
    {
        get => __pbn__ExecutionTimestamp.GetValueOrDefault();
        set => __pbn__ExecutionTimestamp = value;
    }

    private long? __pbn__ExecutionTimestamp;

    public bool ShouldSerializeExecutionTimestamp()
    {
        return __pbn__ExecutionTimestamp != null;
    }

    public void ResetExecutionTimestamp()
    {
        __pbn__ExecutionTimestamp = null;
    }

    [ProtoMember(5, Name = "executionPrice")]
    public double ExecutionPrice
    {
        get => __pbn__ExecutionPrice.GetValueOrDefault();
        set => __pbn__ExecutionPrice = value;
    }

    private double? __pbn__ExecutionPrice;

    public bool ShouldSerializeExecutionPrice()
    {
        return __pbn__ExecutionPrice != null;
    }

    /// <summary>
    /// Clearing the backing value drops tag 5 from the next serialization. Assigning 0.0 instead
    /// keeps it present, and it is then written.
    /// </summary>
    public void ResetExecutionPrice()
    {
        __pbn__ExecutionPrice = null;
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
    ///   "Stake": 113200,
    ///   "Volume": 700000
    /// }
    /// </code>
    /// </remarks>
    public void Log(IProtoLogBuilder builder)
    {
        // Calls follow alphabetical order of property name. The two required fields use the plain
        // overloads, and the three optional ones also pass their presence flag.
        builder.Property(DealId, nameof(DealId))
            .Property(ExecutionPrice, ShouldSerializeExecutionPrice(), nameof(ExecutionPrice))
            .TimestampProperty(ExecutionTimestamp, ShouldSerializeExecutionTimestamp(), nameof(ExecutionTimestamp))
            .Property(Stake, ShouldSerializeStake(), nameof(Stake))
            .Property(Volume, nameof(Volume));
    }
}
