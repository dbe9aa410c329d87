/*
 * Holds a trendbar query as a protobuf-net contract: a symbol, a FromTimestamp to ToTimestamp
 * range and a Period, at fixed field numbers. Optional fields sit behind nullable backing fields.
 * The getter fills in a default, ShouldSerialize tells the serializer whether the field was set,
 * and Reset clears it again. Fields 3 to 5 are marked required, so they are written every time.
 * Log passes each value to the builder, along with its presence flag where it has one.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common;

[ProtoContract]
public class ProtoGetTrendbarsReq : IExtensible, ILoggableProtoObject, IHasPayloadType
{
  /// <summary>
  /// Holds wire fields this contract does not declare, created on demand by GetExtensionObject.
  /// </summary>
  private IExtension __pbn__extensionData;
  private ProtoCSPayloadType? __pbn__PayloadType;
  private string __pbn__Symbol;
  private long? __pbn__SymbolId;
  private uint? __pbn__Count;
  
  IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  {
    return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
  }

  [ProtoMember(1, Name = "payloadType")]
  [DefaultValue(ProtoCSPayloadType.PROTO_GET_TRENDBARS_REQ)]
  public ProtoCSPayloadType PayloadType
  {
	  // When unset, this reads as the request's own payload type, but the field is not serialized
	  // until it is assigned.
	  get => this.__pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GET_TRENDBARS_REQ;
	  set => this.__pbn__PayloadType = new ProtoCSPayloadType?(value);
  }

  public bool ShouldSerializePayloadType() => this.__pbn__PayloadType.HasValue;

  public void ResetPayloadType()
  {
    this.__pbn__PayloadType = new ProtoCSPayloadType?();
  }

  [ProtoMember(2, Name = "symbol")]
  [Obsolete]
  [DefaultValue("")]
  public string Symbol
  {
    get => this.__pbn__Symbol ?? "";
    set => this.__pbn__Symbol = value;
  }
  
  public bool ShouldSerializeSymbol() => this.__pbn__Symbol != null;

  public void ResetSymbol() => this.__pbn__Symbol = null;

  [ProtoMember(3, IsRequired = true, Name = "fromTimestamp")]
  public long FromTimestamp { get; set; }

  [ProtoMember(4, IsRequired = true, Name = "toTimestamp")]
  public long ToTimestamp { get; set; }

  [ProtoMember(5, IsRequired = true, Name = "period")]
  public ProtoTrendbarPeriod Period { get; set; } = ProtoTrendbarPeriod.M1;

  [ProtoMember(6, Name = "symbolId")]
  public long SymbolId
  {
    get => this.__pbn__SymbolId ?? 0L;
    set => this.__pbn__SymbolId = new long?(value);
  }

  public bool ShouldSerializeSymbolId() => this.__pbn__SymbolId.HasValue;

  public void ResetSymbolId() => this.__pbn__SymbolId = new long?();

  [ProtoMember(7, Name = "count")]
  public uint Count
  {
    // An unset Count and a Count set to zero both read 0 here, and only ShouldSerializeCount tells
    // them apart. So Count = 0 puts field 7 on the wire as 0, while a fresh instance leaves it
    // out.
    get => this.__pbn__Count ?? 0U;
    set => this.__pbn__Count = new uint?(value);
  }

  public bool ShouldSerializeCount() => this.__pbn__Count.HasValue;

  public void ResetCount() => this.__pbn__Count = new uint?();

	public void Log(IProtoLogBuilder builder)
  {
	  builder
		  .Property(Count, ShouldSerializeCount(), "Count")
		  .TimestampProperty(FromTimestamp, "FromTimestamp")
		  .Property(Period, "Period")
		  .Property(Symbol, ShouldSerializeSymbol(), "Symbol")
		  .Property(SymbolId, ShouldSerializeSymbolId(), "SymbolId")
		  .TimestampProperty(ToTimestamp, "ToTimestamp");
  }

  /// <summary>
  /// Gives the enum's underlying number to callers that work through IHasPayloadType.
  /// </summary>
  uint IHasPayloadType.PayloadType => (uint) this.PayloadType;
}
