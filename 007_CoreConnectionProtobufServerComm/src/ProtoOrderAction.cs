/*
 * Describes one action on an order as a protobuf-net message. An id, a type and a status are
 * always written, plus seventeen optional fields covering timing, volume, price levels, text
 * identifiers and trigger methods. Each optional field has a nullable or null-able backing field
 * that records presence and a getter that substitutes a fallback (0, an empty string or TRADE).
 * Each also has a ShouldSerialize method the serializer checks and a Reset method. Log passes
 * every value to an IProtoLogBuilder, with presence flags for the optional ones.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common;

[ProtoContract]
public class ProtoOrderAction : IExtensible, ILoggableProtoObject
{
    /// <summary>
    /// Stores wire fields this class does not declare, so that protobuf-net re-emits them when the
    /// object is serialized again. It is created only on a GetExtensionObject call with
    /// createIfMissing true.
    /// </summary>
    private IExtension __pbn__extensionData;

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    /// <summary>
    /// Tags 2, 15 and 16 are not declared in this class. Fields are matched by number on the wire,
    /// so any number used here must keep its meaning.
    /// </summary>
    [ProtoMember(1, Name = @"actionId", IsRequired = true)]
    public long ActionId { get; set; }

    /// <summary>
    /// Starts as ACTION_CREATE_STOP_LOSS_TAKE_PROFIT, so a new instance carries that type until it
    /// is set. Because the field is IsRequired, that starting value is written too.
    /// </summary>
    [ProtoMember(3, Name = @"actionType", IsRequired = true)]
    public ProtoActionType ActionType { get; set; } = ProtoActionType.ACTION_CREATE_STOP_LOSS_TAKE_PROFIT;

    /// <summary>
    /// Starts as ACTION_PENDING and, being required, is always written.
    /// </summary>
    [ProtoMember(4, Name = @"actionStatus", IsRequired = true)]
    public ProtoActionStatus ActionStatus { get; set; } = ProtoActionStatus.ACTION_PENDING;

    private long? __pbn__ExpirationTimestamp;

    [ProtoMember(5, Name = @"expirationTimestamp")]
    public long ExpirationTimestamp
    {
        get => __pbn__ExpirationTimestamp ?? 0L;
        set => __pbn__ExpirationTimestamp = value;
    }

    public bool ShouldSerializeExpirationTimestamp() => __pbn__ExpirationTimestamp != null;

    public void ResetExpirationTimestamp() => __pbn__ExpirationTimestamp = null;

    private long? __pbn__Volume;

    [ProtoMember(6, Name = @"volume")]
    public long Volume
    {
        get => __pbn__Volume ?? 0L;
        set => __pbn__Volume = value;
    }

    public bool ShouldSerializeVolume() => __pbn__Volume != null;

    public void ResetVolume() => __pbn__Volume = null;

    /// <summary>
    /// Price, StopLoss and TakeProfit are long here, unlike the double StopLoss and TakeProfit of
    /// ProtoCMirrorClosePositionDetail.
    /// </summary>
    private long? __pbn__Price;

    [ProtoMember(7, Name = @"price")]
    public long Price
    {
        get => __pbn__Price ?? 0L;
        set => __pbn__Price = value;
    }

    public bool ShouldSerializePrice() => __pbn__Price != null;

    public void ResetPrice() => __pbn__Price = null;

    private long? __pbn__StopLoss;

    [ProtoMember(8, Name = @"stopLoss")]
    public long StopLoss
    {
        get => __pbn__StopLoss ?? 0L;
        set => __pbn__StopLoss = value;
    }

    public bool ShouldSerializeStopLoss() => __pbn__StopLoss != null;

    public void ResetStopLoss() => __pbn__StopLoss = null;

    private long? __pbn__TakeProfit;

    [ProtoMember(9, Name = @"takeProfit")]
    public long TakeProfit
    {
        get => __pbn__TakeProfit ?? 0L;
        set => __pbn__TakeProfit = value;
    }

    public bool ShouldSerializeTakeProfit() => __pbn__TakeProfit != null;

    public void ResetTakeProfit() => __pbn__TakeProfit = null;

    /// <summary>
    /// String fields use a null backing value for absence, and the getter returns an empty string
    /// in its place. The setter stores whatever it is given, so assigning null has the same effect
    /// as ResetSessionId. Assigning an empty string marks the field present, so it is written.
    /// </summary>
    private string __pbn__SessionId;

    [ProtoMember(10, Name = @"sessionId")]
    [DefaultValue("")]
    public string SessionId
    {
        get => __pbn__SessionId ?? "";
        set => __pbn__SessionId = value;
    }

    public bool ShouldSerializeSessionId() => __pbn__SessionId != null;

    public void ResetSessionId() => __pbn__SessionId = null;

    private string __pbn__ClientRequestId;

    [ProtoMember(11, Name = @"clientRequestId")]
    [DefaultValue("")]
    public string ClientRequestId
    {
        get => __pbn__ClientRequestId ?? "";
        set => __pbn__ClientRequestId = value;
    }

    public bool ShouldSerializeClientRequestId() => __pbn__ClientRequestId != null;

    public void ResetClientRequestId() => __pbn__ClientRequestId = null;

    private string __pbn__Label;

    [ProtoMember(12, Name = @"label")]
    [DefaultValue("")]
    public string Label
    {
        get => __pbn__Label ?? "";
        set => __pbn__Label = value;
    }

    public bool ShouldSerializeLabel() => __pbn__Label != null;

    public void ResetLabel() => __pbn__Label = null;

    private string __pbn__Comment;

    [ProtoMember(13, Name = @"comment")]
    [DefaultValue("")]
    public string Comment
    {
        get => __pbn__Comment ?? "";
        set => __pbn__Comment = value;
    }

    public bool ShouldSerializeComment() => __pbn__Comment != null;

    public void ResetComment() => __pbn__Comment = null;

    private string __pbn__Channel;

    [ProtoMember(14, Name = @"channel")]
    [DefaultValue("")]
    public string Channel
    {
        get => __pbn__Channel ?? "";
        set => __pbn__Channel = value;
    }

    public bool ShouldSerializeChannel() => __pbn__Channel != null;

    public void ResetChannel() => __pbn__Channel = null;

    private long? __pbn__ExecuteTimestamp;

    [ProtoMember(17, Name = @"executeTimestamp")]
    public long ExecuteTimestamp
    {
        get => __pbn__ExecuteTimestamp ?? 0L;
        set => __pbn__ExecuteTimestamp = value;
    }

    public bool ShouldSerializeExecuteTimestamp() => __pbn__ExecuteTimestamp != null;

    public void ResetExecuteTimestamp() => __pbn__ExecuteTimestamp = null;

    /// <summary>
    /// RelativeStopLoss and RelativeTakeProfit are separate tags from StopLoss and TakeProfit. The
    /// class sets no rule between them, so both pairs can be present at once.
    /// </summary>
    private long? __pbn__RelativeStopLoss;

    [ProtoMember(18, Name = @"relativeStopLoss")]
    public long RelativeStopLoss
    {
        get => __pbn__RelativeStopLoss ?? 0L;
        set => __pbn__RelativeStopLoss = value;
    }

    public bool ShouldSerializeRelativeStopLoss() => __pbn__RelativeStopLoss != null;

    public void ResetRelativeStopLoss() => __pbn__RelativeStopLoss = null;

    private long? __pbn__RelativeTakeProfit;

    [ProtoMember(19, Name = @"relativeTakeProfit")]
    public long RelativeTakeProfit
    {
        get => __pbn__RelativeTakeProfit ?? 0L;
        set => __pbn__RelativeTakeProfit = value;
    }

    public bool ShouldSerializeRelativeTakeProfit() => __pbn__RelativeTakeProfit != null;

    public void ResetRelativeTakeProfit() => __pbn__RelativeTakeProfit = null;

    /// <summary>
    /// Enum fields fall back to TRADE when absent, matching the DefaultValue attribute. As with the
    /// numeric fields, an explicit TRADE and an unset value read the same, and only
    /// ShouldSerializeStopTriggerMethod tells them apart.
    /// </summary>
    private ProtoOrderTriggerMethod? __pbn__StopTriggerMethod;

    [ProtoMember(20, Name = @"stopTriggerMethod")]
    [DefaultValue(ProtoOrderTriggerMethod.TRADE)]
    public ProtoOrderTriggerMethod StopTriggerMethod
    {
        get => __pbn__StopTriggerMethod ?? ProtoOrderTriggerMethod.TRADE;
        set => __pbn__StopTriggerMethod = value;
    }

    public bool ShouldSerializeStopTriggerMethod() => __pbn__StopTriggerMethod != null;

    public void ResetStopTriggerMethod() => __pbn__StopTriggerMethod = null;

    /// <summary>
    /// Independent of StopTriggerMethod, with its own presence tracking, so either one can be set
    /// while the other stays absent and reads TRADE.
    /// </summary>
    private ProtoOrderTriggerMethod? __pbn__StopLossTriggerMethod;

    [ProtoMember(21, Name = @"stopLossTriggerMethod")]
    [DefaultValue(ProtoOrderTriggerMethod.TRADE)]
    public ProtoOrderTriggerMethod StopLossTriggerMethod
    {
        get => __pbn__StopLossTriggerMethod ?? ProtoOrderTriggerMethod.TRADE;
        set => __pbn__StopLossTriggerMethod = value;
    }

    public bool ShouldSerializeStopLossTriggerMethod() => __pbn__StopLossTriggerMethod != null;

    public void ResetStopLossTriggerMethod() => __pbn__StopLossTriggerMethod = null;

    private long? __pbn__DesiredOpenTimestamp;

    [ProtoMember(22, Name = @"desiredOpenTimestamp")]
    public long DesiredOpenTimestamp
    {
        get => __pbn__DesiredOpenTimestamp ?? 0L;
        set => __pbn__DesiredOpenTimestamp = value;
    }

    public bool ShouldSerializeDesiredOpenTimestamp() => __pbn__DesiredOpenTimestamp != null;

    public void ResetDesiredOpenTimestamp() => __pbn__DesiredOpenTimestamp = null;

    /// <summary>
    /// Reads 0 when absent. Only ShouldSerializeOcoOrderId shows whether an id was actually
    /// supplied.
    /// </summary>
    private long? __pbn__OcoOrderId;

    [ProtoMember(23, Name = @"ocoOrderId")]
    public long OcoOrderId
    {
        get => __pbn__OcoOrderId ?? 0L;
        set => __pbn__OcoOrderId = value;
    }

    public bool ShouldSerializeOcoOrderId() => __pbn__OcoOrderId != null;

    public void ResetOcoOrderId() => __pbn__OcoOrderId = null;

    /// <summary>
    /// Members are logged in alphabetical order by name, each one through Property. Unlike the
    /// close detail messages, this method makes no SecureProperty or TimestampProperty call, so the
    /// timestamp fields go through the plain overload with their presence flags.
    /// </summary>
    public void Log(IProtoLogBuilder protoLogger) => protoLogger
        .Property(ActionId, nameof(ActionId))
        .Property(ActionStatus, nameof(ActionStatus))
        .Property(ActionType, nameof(ActionType))
        .Property(Channel, ShouldSerializeChannel(), nameof(Channel))
        .Property(ClientRequestId, ShouldSerializeClientRequestId(), nameof(ClientRequestId))
        .Property(Comment, ShouldSerializeComment(), nameof(Comment))
        .Property(DesiredOpenTimestamp, ShouldSerializeDesiredOpenTimestamp(), nameof(DesiredOpenTimestamp))
        .Property(ExecuteTimestamp, ShouldSerializeExecuteTimestamp(), nameof(ExecuteTimestamp))
        .Property(ExpirationTimestamp, ShouldSerializeExpirationTimestamp(), nameof(ExpirationTimestamp))
        .Property(Label, ShouldSerializeLabel(), nameof(Label))
        .Property(OcoOrderId, ShouldSerializeOcoOrderId(), nameof(OcoOrderId))
        .Property(Price, ShouldSerializePrice(), nameof(Price))
        .Property(RelativeStopLoss, ShouldSerializeRelativeStopLoss(), nameof(RelativeStopLoss))
        .Property(RelativeTakeProfit, ShouldSerializeRelativeTakeProfit(), nameof(RelativeTakeProfit))
        .Property(SessionId, ShouldSerializeSessionId(), nameof(SessionId))
        .Property(StopLoss, ShouldSerializeStopLoss(), nameof(StopLoss))
        .Property(StopLossTriggerMethod, ShouldSerializeStopLossTriggerMethod(), nameof(StopLossTriggerMethod))
        .Property(StopTriggerMethod, ShouldSerializeStopTriggerMethod(), nameof(StopTriggerMethod))
        .Property(TakeProfit, ShouldSerializeTakeProfit(), nameof(TakeProfit))
        .Property(Volume, ShouldSerializeVolume(), nameof(Volume));
}
