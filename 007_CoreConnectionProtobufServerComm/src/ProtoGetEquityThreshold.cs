/*
 * Defines the protobuf-net message contracts for reading equity thresholds: a request and response
 * for one trader's threshold, and a request and response listing threshold entries. Each message
 * stores its payload type in field 1. The getter falls back to the message's own enum value, so an
 * instance knows its type even when nothing was set. Optional fields sit in nullable backing
 * fields, and ShouldSerializeX/ResetX pairs let the serializer write a field only when it was
 * explicitly assigned. Log feeds the fields to an IProtoLogBuilder, and IExtensible keeps unknown
 * wire fields so they survive a read-write round trip.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{
  /// <summary>
  ///   Request to get trader's equity threshold 
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class ProtoGetEquityThresholdReq : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    /// <summary>
    /// Parameterless constructor through which the serializer can create an empty instance before
    /// filling fields from the wire.
    /// </summary>
    public ProtoGetEquityThresholdReq() {}
    
    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_GET_EQUITY_THRESHOLD_REQ)]
    public ProtoCSPayloadType PayloadType
    {
      // A null backing field means "not set". The getter then reports
      // PROTO_GET_EQUITY_THRESHOLD_REQ, so a freshly built request already has the right type for
      // dispatch.
      get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GET_EQUITY_THRESHOLD_REQ; }
      set { __pbn__PayloadType = value; }
    }
    /// <summary>
    /// protobuf-net calls ShouldSerializeX to decide whether to emit a field. Here that happens
    /// only after an explicit set, even if the set value equals the default.
    /// </summary>
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    /// <summary>
    /// Clearing the backing field drops the field from output again and restores the getter's
    /// fallback value.
    /// </summary>
    public void ResetPayloadType() => __pbn__PayloadType = null;
    /// <summary>
    /// The nullable backing store is what separates "never set" from "set to the default value".
    /// </summary>
    private ProtoCSPayloadType? __pbn__PayloadType;

    /// <summary>
    ///   Trader ID
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"traderId")]
    public long TraderId { get; set; }

    /// <summary>
    ///   Trader equity threshold id, default id is "default"
    /// </summary> 
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"thresholdId")]
    [global::System.ComponentModel.DefaultValue("default")]
    public string ThresholdId
    {
      // With nothing assigned, ThresholdId reads "default" and ShouldSerializeThresholdId is
      // false, so the field is not written. A reader that gets no field 3 also sees "default".
      // Assigning null returns the property to that same state.
      get { return __pbn__ThresholdId ?? "default"; }
      set { __pbn__ThresholdId = value; }
    }
    public bool ShouldSerializeThresholdId() => __pbn__ThresholdId != null;
    public void ResetThresholdId() => __pbn__ThresholdId = null;
    private string __pbn__ThresholdId;

    /// <summary>
    /// Passes the presence flag for ThresholdId so the log can tell an assigned id from the
    /// fallback. TraderId is required and always present, so it has no flag.
    /// </summary>
    public void Log(IProtoLogBuilder builder)
    {
      builder
        .Property(ThresholdId, ShouldSerializeThresholdId(), nameof(ThresholdId))
        .Property(TraderId, nameof(TraderId));
    }

    /// <summary>
    /// Explicit interface member that exposes the payload type as a plain number, a direct cast of
    /// the enum. Code can then route messages without knowing each concrete type.
    /// </summary>
    uint IHasPayloadType.PayloadType => (uint)PayloadType;
    /// <summary>
    /// Storage for fields not declared in this contract, kept so they are written back out on
    /// reserialization.
    /// </summary>
    private IExtension __pbn__extensionData;

    /// <summary>
    /// Delegates to protobuf-net's helper, which creates the extension object only when
    /// createIfMissing is true. Otherwise it returns the existing object, which may be null.
    /// </summary>
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
  }

  /// <summary>
  ///  Response that returns specified trader's equity threshold data 
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class ProtoGetEquityThresholdRes : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    public ProtoGetEquityThresholdRes() {}
    
    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_GET_EQUITY_THRESHOLD_RES)]
    public ProtoCSPayloadType PayloadType
    {
      get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GET_EQUITY_THRESHOLD_RES; }
      set { __pbn__PayloadType = value; }
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
    private ProtoCSPayloadType? __pbn__PayloadType;

    /// <summary>
    ///   The equity threshold margin level trader's account will be stopped when exceeding it 
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"marginLevelThreshold")]
    public double MarginLevelThreshold
    {
      // An absent value reads as 0.0. Use ShouldSerializeMarginLevelThreshold to tell "not sent"
      // apart from an explicit zero.
      get { return __pbn__MarginLevelThreshold ?? default(double); }
      set { __pbn__MarginLevelThreshold = value; }
    }
    public bool ShouldSerializeMarginLevelThreshold() => __pbn__MarginLevelThreshold != null;
    public void ResetMarginLevelThreshold() => __pbn__MarginLevelThreshold = null;
    private double? __pbn__MarginLevelThreshold;

    public void Log(IProtoLogBuilder builder)
    {
      // Logs the threshold with its presence flag so an unsent value is not shown as a real 0.
      builder.Property(MarginLevelThreshold, ShouldSerializeMarginLevelThreshold(), nameof(MarginLevelThreshold));
    }
    
    uint IHasPayloadType.PayloadType => (uint)PayloadType;
    private IExtension __pbn__extensionData;

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
  }
  
  /// <summary>
  ///   Request to get information about all trader equity threshold  
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class ProtoEquityThresholdListReq : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    public ProtoEquityThresholdListReq() {}
    
    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_EQUITY_THRESHOLD_LIST_REQ)]
    public ProtoCSPayloadType PayloadType
    {
      get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_EQUITY_THRESHOLD_LIST_REQ; }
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

    public void Log(IProtoLogBuilder builder)
    {
      builder.Property(TraderId, nameof(TraderId));
    }
    
    uint IHasPayloadType.PayloadType => (uint)PayloadType;
    private IExtension __pbn__extensionData;

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
  }

  /// <summary>
  ///   Response that returns all traders' ids and their equity thresholds 
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class ProtoEquityThresholdListRes : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    public ProtoEquityThresholdListRes() {}
    
    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_EQUITY_THRESHOLD_LIST_RES)]
    public ProtoCSPayloadType PayloadType
    {
      get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_EQUITY_THRESHOLD_LIST_RES; }
      set { __pbn__PayloadType = value; }
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
    private ProtoCSPayloadType? __pbn__PayloadType;

    /// <summary>
    /// Nested entry type for the list response. It carries no payload type because it travels only
    /// inside ProtoEquityThresholdListRes, never as a top-level message.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ProtoEquityThreshold : global::ProtoBuf.IExtensible, ILoggableProtoObject
    {
      
      /// <summary>
      ///   Trader equity threshold ID, default id is "default"
      /// </summary> 
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"thresholdId")]
      public string ThresholdId { get; set; }

      /// <summary>
      ///   The equity threshold margin level trader's account will be stopped when exceeding it 
      /// </summary>
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"marginLevelThreshold")]
      public double MarginLevelThreshold
      {
        // Same nullable pattern as the single-trader response: a missing field 4 reads as 0.0.
        get { return __pbn__MarginLevelThreshold ?? default(double); }
        set { __pbn__MarginLevelThreshold = value; }
      }
      public bool ShouldSerializeMarginLevelThreshold() => __pbn__MarginLevelThreshold != null;
      public void ResetMarginLevelThreshold() => __pbn__MarginLevelThreshold = null;
      private double? __pbn__MarginLevelThreshold;

      /// <summary>
      /// ThresholdId is a plain auto-property with no "default" fallback, unlike the requests, so
      /// an entry that was never assigned holds null in memory.
      /// </summary>
      public void Log(IProtoLogBuilder builder)
      {
        builder
          .Property(MarginLevelThreshold, ShouldSerializeMarginLevelThreshold(), nameof(MarginLevelThreshold))
          .Property(ThresholdId, nameof(ThresholdId));
      }

      private IExtension __pbn__extensionData;
      IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }
    public void Log(IProtoLogBuilder builder)
    {
      // Logs the whole Threshold list. Each entry formats itself through its own Log because it
      // implements ILoggableProtoObject.
      builder.ListProperty(Threshold, nameof(Threshold), ListPropertyOptions.None);
    }

    uint IHasPayloadType.PayloadType => (uint)PayloadType;
    /// <summary>
    /// Getter-only list created at construction. During deserialization protobuf-net appends into
    /// this existing list, and callers add entries rather than replacing it. An empty list writes
    /// nothing for field 2.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name = @"threshold")]
    public global::System.Collections.Generic.List<ProtoEquityThreshold> Threshold { get; } = new global::System.Collections.Generic.List<ProtoEquityThreshold>();

    private IExtension __pbn__extensionData;
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
  }
}
