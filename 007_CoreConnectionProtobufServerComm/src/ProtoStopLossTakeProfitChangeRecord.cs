/*
 * Defines a protobuf-net record of a stop-loss or take-profit change. Only the creation time is
 * required; the new stop loss, new take profit and order id are each optional. Each optional value
 * sits in a nullable backing field, so a record can carry one level without the other, and the
 * serializer writes only the values that were assigned. Log passes the three optional values along
 * with their presence flags.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common;

[ProtoContract]
public class
    ProtoStopLossTakeProfitChangeRecord : IExtensible, ILoggableProtoObject
{
    private IExtension? __pbn__extensionData;

    IExtension? IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    /// <summary>
    /// An unset level reads 0.0, so 0 alone cannot signal "no stop loss". Use
    /// ShouldSerializeNewStopLoss to check presence and ResetNewStopLoss to clear it.
    /// </summary>
    [ProtoMember(1, Name = "newStopLoss")]
    public double NewStopLoss
    {
        get => __pbn__NewStopLoss.GetValueOrDefault();
        set => __pbn__NewStopLoss = value;
    }

    private double? __pbn__NewStopLoss;

    public bool ShouldSerializeNewStopLoss()
    {
        return __pbn__NewStopLoss != null;
    }

    public void ResetNewStopLoss()
    {
        __pbn__NewStopLoss = null;
    }

    /// <summary>
    /// Tracked independently of the stop loss. Setting one level leaves the other absent and
    /// unwritten.
    /// </summary>
    [ProtoMember(2, Name = "newTakeProfit")]
    public double NewTakeProfit
    {
        get => __pbn__NewTakeProfit.GetValueOrDefault();
        set => __pbn__NewTakeProfit = value;
    }

    private double? __pbn__NewTakeProfit;

    public bool ShouldSerializeNewTakeProfit()
    {
        return __pbn__NewTakeProfit != null;
    }

    public void ResetNewTakeProfit()
    {
        __pbn__NewTakeProfit = null;
    }

    /// <summary>
    /// The only required field, written on every serialization even when it is 0.
    /// </summary>
    [ProtoMember(3, Name = "createTimestamp", IsRequired = true)]
    public long CreateTimestamp { get; set; }

    /// <summary>
    /// An optional order id that reads 0 when unset. Its presence is reported by
    /// ShouldSerializeOrderId.
    /// </summary>
    [ProtoMember(4, Name = "orderId")] 
    public long OrderId
    {
        get => __pbn__OrderId.GetValueOrDefault();
        set => __pbn__OrderId = value;
    }

    private long? __pbn__OrderId;

    public bool ShouldSerializeOrderId()
    {
        return __pbn__OrderId != null;
    }

    public void ResetOrderId()
    {
        __pbn__OrderId = null;
    }

    /// <summary>
    /// Logs the object's properties using a specified proto logger.
    /// </summary>
    /// <param name="protoLogger">The proto logger to use for logging the object's properties.</param>
    /// <remarks>
    /// Sample:
    /// <code>
    /// {
    ///   "CreateTimestamp": 1735689600000
    /// }
    /// </code>
    /// </remarks>
    public void Log(IProtoLogBuilder protoLogger)
    {
        // Calls follow alphabetical order of property name. The three optional values each carry
        // their ShouldSerialize flag.
        protoLogger.Property(CreateTimestamp, nameof(CreateTimestamp))
            .Property(NewStopLoss, ShouldSerializeNewStopLoss(), nameof(NewStopLoss))
            .Property(NewTakeProfit, ShouldSerializeNewTakeProfit(), nameof(NewTakeProfit))
            .Property(OrderId, ShouldSerializeOrderId(), nameof(OrderId));
    }
}
