/*
 * Defines the protobuf-net contracts for looking up a trader by login and for listing introduced
 * traders. The lookup request sends a required unsigned login, and its response returns a required
 * nested ProtoTrader. The list request holds required FromTime/ToTime values, which SetFrom/SetTo
 * fill from DateTime through a helper that converts to milliseconds. It also holds optional
 * StartDate/EndDate values that nothing here sets. The list response implements
 * IChunkyListResponse, exposing its Traders list through GetItems alongside a required HasMore
 * flag. Every message shares the payload-type fallback, ShouldSerialize/Reset and extension-data
 * pattern.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Server.Common
{
  /// <summary>
  ///   Request to get trader information by specified login
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class ProtoTraderByLoginReq : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    public ProtoTraderByLoginReq() {}
    
    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_TRADER_BY_LOGIN_REQ)]
    public ProtoCSPayloadType PayloadType
    {
      // Expression-bodied, but with the same fallback: an unset type reads as
      // PROTO_TRADER_BY_LOGIN_REQ and is written only after assignment.
      get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_TRADER_BY_LOGIN_REQ;
      set => __pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
    private ProtoCSPayloadType? __pbn__PayloadType;
    
    /// <summary>
    ///   Trader login
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"login")]
    public ulong Login { get; set; }

    /// <summary>
    /// Login is required, so it is always written, including the value 0. It is logged without a
    /// presence flag.
    /// </summary>
    public void Log(IProtoLogBuilder builder)
    {
      builder.Property(Login, nameof(Login));
    }

    uint IHasPayloadType.PayloadType => (uint)PayloadType;
    private IExtension __pbn__extensionData;

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
  }
  
  /// <summary>
  ///   Response that returns base trade information
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class ProtoTraderByLoginRes : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    public ProtoTraderByLoginRes() {}
    
    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_TRADER_BY_LOGIN_RES)]
    public ProtoCSPayloadType PayloadType
    {
      get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_TRADER_BY_LOGIN_RES; }
      set { __pbn__PayloadType = value; }
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
    private ProtoCSPayloadType? __pbn__PayloadType;

    /// <summary>
    ///   Trader information
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"trader")]
    public ProtoTrader Trader { get; set; }

    public void Log(IProtoLogBuilder builder)
    {
      // Logs the nested ProtoTrader as one property. Trader is required with no null fallback, so
      // an unassigned response holds null here.
      builder.Property(Trader, nameof(Trader));
    }

    uint IHasPayloadType.PayloadType => (uint)PayloadType;

    private IExtension __pbn__extensionData;
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
  }
  
  /// <summary>
  /// List request that also implements IRangeable&lt;DateTime&gt;, so range-handling code can set
  /// bounds with DateTime values through SetFrom/SetTo instead of raw longs.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class ProtoIntroducedTraderListReq : global::ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType,
    IRangeable<DateTime>
  {
    public ProtoIntroducedTraderListReq() {}
    
    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_INTRODUCED_TRADER_LIST_REQ)]
    public ProtoCSPayloadType PayloadType
    {
      get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_INTRODUCED_TRADER_LIST_REQ; }
      set { __pbn__PayloadType = value; }
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
    private ProtoCSPayloadType? __pbn__PayloadType;

    /// <summary>
    /// Required, so it is always written even when left at 0. SetFrom is the DateTime route to
    /// assigning it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"fromTime")]
    public long FromTime { get; set; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"toTime")]
    public long ToTime { get; set; }

    /// <summary>
    /// StartDate and EndDate are optional and separate from FromTime/ToTime. SetFrom and SetTo
    /// never touch them, and each reads as 0 when absent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"startDate")]
    public long StartDate
    {
      get { return __pbn__StartDate ?? default(long); }
      set { __pbn__StartDate = value; }
    }
    public bool ShouldSerializeStartDate() => __pbn__StartDate != null;
    public void ResetStartDate() => __pbn__StartDate = null;
    private long? __pbn__StartDate;

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"endDate")]
    public long EndDate
    {
      get { return __pbn__EndDate ?? default(long); }
      set { __pbn__EndDate = value; }
    }
    public bool ShouldSerializeEndDate() => __pbn__EndDate != null;
    public void ResetEndDate() => __pbn__EndDate = null;
    private long? __pbn__EndDate;

    /// <summary>
    /// The two required times are logged without flags. StartDate/EndDate carry presence flags so
    /// an unsent 0 is distinguishable.
    /// </summary>
    public void Log(IProtoLogBuilder builder)
    {
      builder
        .Property(EndDate, ShouldSerializeEndDate(), nameof(EndDate))
        .Property(FromTime, nameof(FromTime))
        .Property(StartDate, ShouldSerializeStartDate(), nameof(StartDate))
        .Property(ToTime, nameof(ToTime));
    }

    uint IHasPayloadType.PayloadType => (uint)PayloadType;

    /// <summary>
    /// Overwrites FromTime with the helper's millisecond value. No comparison against ToTime is
    /// made, so the order of the bounds is up to the caller.
    /// </summary>
    public void SetFrom(DateTime value)
    {
      FromTime = Core.Framework.Extension.Time.UnixTimeFormatHelper.GetTotalMillisecondsFrom1970(value);
    }

    public void SetTo(DateTime value)
    {
      // Mirror of SetFrom for the upper bound. It fills only ToTime.
      ToTime = Core.Framework.Extension.Time.UnixTimeFormatHelper.GetTotalMillisecondsFrom1970(value);
    }

    private IExtension __pbn__extensionData;
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
  }

  /// <summary>
  ///   List of introduced traders response
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public class ProtoIntroducedTraderListRes : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject,
    IChunkyListResponse<ProtoIntroducedTrader>
  {  
    public ProtoIntroducedTraderListRes() {}
    
    [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_INTRODUCED_TRADER_LIST_RES)]
    public ProtoCSPayloadType PayloadType
    {
      get { return __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_INTRODUCED_TRADER_LIST_RES; }
      set { __pbn__PayloadType = value; }
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;
    private ProtoCSPayloadType? __pbn__PayloadType;

    /// <summary>
    /// HasMore is required, so it is written even when false, and each chunk states it explicitly.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"hasMore")]
    public bool HasMore { get; set; }

    uint IHasPayloadType.PayloadType => (uint)PayloadType;

    /// <summary>
    /// Returns the Traders list itself, not a copy, so changes made through the returned IList
    /// change this message.
    /// </summary>
    public System.Collections.Generic.IList<ProtoIntroducedTrader> GetItems() => Traders;

    /// <summary>
    /// Tag 2 although declared after the tag-3 field; the wire position comes from the tag, not the
    /// declaration order. The getter-only list is appended to on deserialization and writes nothing
    /// when empty.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name = @"traders")]
    public global::System.Collections.Generic.List<ProtoIntroducedTrader> Traders { get; } = new global::System.Collections.Generic.List<ProtoIntroducedTrader>();
    /// <summary>
    /// Logs the HasMore flag and then every trader entry through the list logger.
    /// </summary>
    public void Log(IProtoLogBuilder protoLogger)
    {
      protoLogger
        .Property(HasMore, nameof(HasMore))
        .ListProperty(Traders, nameof(Traders), ListPropertyOptions.None);
    }
    
    private IExtension __pbn__extensionData;
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
  }
}
