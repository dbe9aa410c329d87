/*
 * Defines a protobuf-net message for one deal. Its identity, side, symbol, price, filled volume,
 * margin rate, two Unix-millisecond timestamps and conversion rate are marked required, so they
 * are written on every serialization. It also carries an optional close-position detail, an
 * optional channel string and a repeated list of additional channels. The serializer reads and
 * writes members by their ProtoMember tags, and the ShouldSerializeChannel and ResetChannel pair
 * controls whether the channel is written. Unknown tags go to the extension store. Log hands every
 * property to a fluent log builder in alphabetical order by name.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common;

[ProtoContract]
public class ProtoCMirrorDeal : IExtensible, ILoggableProtoObject
{
    /// <summary>
    /// Holds fields whose tags this class does not declare. It is created only when
    /// GetExtensionObject is called with createIfMissing true. protobuf-net stores unknown fields
    /// here on read and writes them back out, so they pass through a round trip.
    /// </summary>
    private IExtension? __pbn__extensionData;

    IExtension? IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    [ProtoMember(1, Name = "dealId", IsRequired = true)]
    public long DealId { get; set; }

    /// <summary>
    /// IsRequired makes protobuf-net write this value even when it equals the enum's default. A new
    /// instance therefore sends BUY unless the caller assigns another side.
    /// </summary>
    [ProtoMember(2, Name = "tradeSide", IsRequired = true)]
    public ProtoTradeSide TradeSide { get; set; } = ProtoTradeSide.BUY;

    [ProtoMember(3, Name = "symbolId", IsRequired = true)]
    public long SymbolId { get; set; }

    [ProtoMember(4, Name = "executionPrice", IsRequired = true)]
    public double ExecutionPrice { get; set; }

    [ProtoMember(5, Name = "filledVolume", IsRequired = true)]
    public long FilledVolume { get; set; }

    [ProtoMember(6, Name = "marginRate", IsRequired = true)]
    public double MarginRate { get; set; }

    /// <summary>
    /// Holds Unix milliseconds, which is why Log passes it to TimestampProperty. For example,
    /// 1735689600000 is 1735689600 seconds after the epoch.
    /// </summary>
    [ProtoMember(7, Name = "createTimestamp", IsRequired = true)]
    public long CreateTimestamp { get; set; }

    [ProtoMember(8, Name = "executionTimestamp", IsRequired = true)]
    public long ExecutionTimestamp { get; set; }

    [ProtoMember(9, Name = "baseToUsdConversionRate", IsRequired = true)]
    public double BaseToUsdConversionRate { get; set; }

    /// <summary>
    /// Optional and nullable, with no presence method. A null reference is simply left off the
    /// wire, and no default object is created on read.
    /// </summary>
    [ProtoMember(10, Name = "closePositionDetail")]
    public ProtoCMirrorClosePositionDetail? ClosePositionDetail { get; set; }

    [ProtoMember(11, Name = "channel")]
    [DefaultValue("")]
    public string Channel
    {
        // An unset channel reads back as an empty string. Only ShouldSerializeChannel can tell an
        // unset channel from an empty one that was assigned.
        get => __pbn__Channel ?? "";
        set => __pbn__Channel = value;
    }

    private string? __pbn__Channel;
    /// <summary>
    /// The serializer calls this to decide whether to write tag 11. Any assigned value counts as
    /// present, including an empty string, and assigning null through the setter makes the field
    /// absent again.
    /// </summary>
    public bool ShouldSerializeChannel() => __pbn__Channel != null;

    public void ResetChannel()
    {
        __pbn__Channel = null;
    }

    /// <summary>
    /// The property is get-only and initialised, so it is never null. protobuf-net appends decoded
    /// items to this same list, and an empty list writes nothing.
    /// </summary>
    [ProtoMember(12, Name = "additionalChannel")]
    public List<ProtoAdditionalChannel> AdditionalChannel { get; } = [];

    /// <summary>
    /// Logs the object's properties using a specified proto logger.
    /// </summary>
    /// <param name="builder">The proto logger to use for logging the object's properties.</param>
    /// <remarks>
    /// Sample:
    /// <code>
    /// {
    ///   "AdditionalChannel": ["Channel1","Channel2"],
    ///   "BaseToUsdConversionRate": 0.0,
    ///   "Channel": "Channel1",
    ///   "ClosePositionDetail": { "ProtoCMirrorClosePositionDetail object as JSON with timestamps" },
    ///   "CreateTimestamp": 1735689600000,
    ///   "DealId": 1,
    ///   "ExecutionPrice": 1.08569,
    ///   "ExecutionTimestamp": 1735689600000,
    ///   "FilledVolume": 0,
    ///   "MarginRate": 0.01,
    ///   "SymbolId": 473,
    ///   "TradeSide": "BUY"
    /// }
    /// </code>
    /// </remarks>
    public void Log(IProtoLogBuilder builder)
    {
        // Calls run in alphabetical order of property name, matching the sample. Channel is the
        // only field here with a presence method, so it is the only one logged with its
        // ShouldSerialize flag.
        builder.ListProperty(AdditionalChannel, nameof(AdditionalChannel))
            .Property(BaseToUsdConversionRate, nameof(BaseToUsdConversionRate))
            .Property(Channel, ShouldSerializeChannel(), nameof(Channel))
            .Property(ClosePositionDetail, nameof(ClosePositionDetail))
            .TimestampProperty(CreateTimestamp, nameof(CreateTimestamp))
            .Property(DealId, nameof(DealId))
            .Property(ExecutionPrice, nameof(ExecutionPrice))
            .TimestampProperty(ExecutionTimestamp, nameof(ExecutionTimestamp))
            .Property(FilledVolume, nameof(FilledVolume))
            .Property(MarginRate, nameof(MarginRate))
            .Property(SymbolId, nameof(SymbolId))
            .Property(TradeSide, nameof(TradeSide));
    }
}
