/*
 * Defines the protobuf-net contracts for changing equity thresholds: a set request with trader,
 * threshold id and margin level, a "set new" request with trader, numeric threshold and a flag,
 * and a response for each. The messages follow the same pattern as the read-side messages. Field 1
 * holds a payload type whose getter falls back to the class's own value, optional fields are
 * written only when explicitly assigned, and unknown fields are kept through IExtensible. Both
 * responses carry nothing but the payload type. They implement only IExtensible and
 * IHasPayloadType, not ILoggableProtoObject.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{
  /// <summary>
  ///  Request to set trader equity threshold 
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class ProtoSetEquityThresholdReq : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    public ProtoSetEquityThresholdReq() {}
    
    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_SET_EQUITY_THRESHOLD_REQ)]
    public ProtoCSPayloadType PayloadType
    {
      // An unset payload type still reads as PROTO_SET_EQUITY_THRESHOLD_REQ, but it is only
      // written to the wire once it has been assigned.
      get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_SET_EQUITY_THRESHOLD_REQ; }
      set { __pbn__PayloadType = value; }
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
    private ProtoCSPayloadType? __pbn__PayloadType;

    /// <summary>
    ///   Trader ID
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"traderId")]
    public long TraderId { get; set; }

    /// <summary>
    ///   Trader equity threshold id, default id is "default"
    /// </summary> 
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"thresholdId")]
    [global::System.ComponentModel.DefaultValue("default")]
    public string ThresholdId
    {
      // Falls back to "default" when unassigned or assigned null. ShouldSerializeThresholdId is
      // then false, so field 4 is omitted and the receiver's getter yields the same "default".
      get { return __pbn__ThresholdId ?? "default"; }
      set { __pbn__ThresholdId = value; }
    }
    public bool ShouldSerializeThresholdId() => __pbn__ThresholdId != null;
    public void ResetThresholdId() => __pbn__ThresholdId = null;
    /// <summary>
    /// In this request thresholdId uses tag 4, not the tag 3 used by ProtoGetEquityThresholdReq.
    /// Fields are matched by tag number, not by name, so each message's tags must match the peer's
    /// schema independently.
    /// </summary>
    private string __pbn__ThresholdId;

    /// <summary>
    ///   The equity threshold margin level trader's account will be stopped when exceeding it 
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"marginLevelThreshold")]
    public double MarginLevelThreshold
    {
      // Tag 6 here. An unset value reads as 0.0, and ShouldSerializeMarginLevelThreshold is the
      // only way to tell it from an explicit zero.
      get { return __pbn__MarginLevelThreshold ?? default(double); }
      set { __pbn__MarginLevelThreshold = value; }
    }
    public bool ShouldSerializeMarginLevelThreshold() => __pbn__MarginLevelThreshold != null;
    /// <summary>
    /// Reset lets a caller withdraw the margin level after setting it, so the field is not sent at
    /// all.
    /// </summary>
    public void ResetMarginLevelThreshold() => __pbn__MarginLevelThreshold = null;
    private double? __pbn__MarginLevelThreshold;

    /// <summary>
    /// Logs both optional fields with presence flags so fallbacks ("default", 0.0) are not mistaken
    /// for sent values. TraderId is required and logged without a flag.
    /// </summary>
    public void Log(IProtoLogBuilder builder)
    {
      builder
        .Property(MarginLevelThreshold, ShouldSerializeMarginLevelThreshold(), nameof(MarginLevelThreshold))
        .Property(ThresholdId, ShouldSerializeThresholdId(), nameof(ThresholdId))
        .Property(TraderId, nameof(TraderId));
    }

    uint IHasPayloadType.PayloadType => (uint)PayloadType;
    private IExtension __pbn__extensionData;

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
  }

  /// <summary>
  ///  Response about successful setting trader's equity threshold 
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class ProtoSetEquityThresholdRes : global::ProtoBuf.IExtensible, IHasPayloadType
  {
    /// <summary>
    /// With only the payload type, a fresh instance whose type was never assigned and that has no
    /// extension data serializes to an empty body. The receiver still reads
    /// PROTO_SET_EQUITY_THRESHOLD_RES from the getter fallback.
    /// </summary>
    public ProtoSetEquityThresholdRes() {}
    
    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_SET_EQUITY_THRESHOLD_RES)]
    public ProtoCSPayloadType PayloadType
    {
      get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_SET_EQUITY_THRESHOLD_RES; }
      set { __pbn__PayloadType = value; }
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
    private ProtoCSPayloadType? __pbn__PayloadType;

    /// <summary>
    /// Routing relies on this number, so the getter fallback matters even when field 1 was never
    /// transmitted.
    /// </summary>
    uint IHasPayloadType.PayloadType => (uint)PayloadType;
    private IExtension __pbn__extensionData;

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
  }

  /// <summary>
  ///   A request to set a new equity threshold  
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class ProtoSetNewEquityThresholdReq : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject
  {
    /// <summary>
    /// Request carrying a numeric threshold and a flag instead of a threshold id and margin level.
    /// Its tags are 1 to 4.
    /// </summary>
    public ProtoSetNewEquityThresholdReq() {}
    
    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_SET_NEW_EQUITY_THRESHOLD_REQ)]
    public ProtoCSPayloadType PayloadType
    {
      get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_SET_NEW_EQUITY_THRESHOLD_REQ; }
      set { __pbn__PayloadType = value; }
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
    private ProtoCSPayloadType? __pbn__PayloadType;

    /// <summary>
    ///   Trader ID
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"traderId")]
    public long TraderId { get; set; }
    
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"equityThreshold")]
    public long EquityThreshold
    {
      // Optional long read as 0 when absent. ShouldSerializeEquityThreshold separates "not sent"
      // from an explicit 0.
      get { return __pbn__EquityThreshold ?? default(long); }
      set { __pbn__EquityThreshold = value; }
    }
    public bool ShouldSerializeEquityThreshold() => __pbn__EquityThreshold != null;
    public void ResetEquityThreshold() => __pbn__EquityThreshold = null;
    private long? __pbn__EquityThreshold;

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"newWay")]
    public bool NewWay
    {
      // An absent NewWay reads as false. Because the backing field is nullable, an explicitly sent
      // false is still written and can be told apart through ShouldSerializeNewWay.
      get => __pbn__NewWay ?? default(bool);
      set => __pbn__NewWay = value;
    }

    public bool ShouldSerializeNewWay() => __pbn__NewWay != null;
    public void ResetNewWay() => __pbn__NewWay = null;
    private bool? __pbn__NewWay;

    uint IHasPayloadType.PayloadType => (uint)PayloadType;
    private IExtension __pbn__extensionData;
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    /// <summary>
    /// TraderId is logged first and unconditionally. The two optional fields pass their presence
    /// flags so the log shows whether they were actually set.
    /// </summary>
    public void Log(IProtoLogBuilder protoLogger)
    {
      protoLogger
        .Property(TraderId, nameof(TraderId))
        .Property(EquityThreshold, ShouldSerializeEquityThreshold(), nameof(EquityThreshold))
        .Property(NewWay, ShouldSerializeNewWay(), nameof(NewWay));
    }
  }
  
  /// <summary>
  ///  A response about successfully setting a new equity threshold 
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class ProtoSetNewEquityThresholdRes : global::ProtoBuf.IExtensible, IHasPayloadType
  {
    public ProtoSetNewEquityThresholdRes() {}
    
    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_SET_NEW_EQUITY_THRESHOLD_RES)]
    public ProtoCSPayloadType PayloadType
    {
      // As with the other responses, the payload type falls back to
      // PROTO_SET_NEW_EQUITY_THRESHOLD_RES, and the message body is empty unless the type was
      // assigned explicitly.
      get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_SET_NEW_EQUITY_THRESHOLD_RES; }
      set { __pbn__PayloadType = value; }
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
    private ProtoCSPayloadType? __pbn__PayloadType;

    uint IHasPayloadType.PayloadType => (uint)PayloadType;
    private IExtension __pbn__extensionData;

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
  }
}
