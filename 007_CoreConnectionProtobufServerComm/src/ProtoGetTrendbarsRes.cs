/*
 * Holds the trendbar reply: the Period and Timestamp it covers, an optional symbol identity and
 * the Trendbar list. It uses the same presence pattern as the request. PayloadType, Symbol and
 * SymbolId have nullable backing fields, while Period and Timestamp are required and always
 * written. Log sends the scalar fields first and the whole list last.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common;

[ProtoContract]
public class ProtoGetTrendbarsRes : IExtensible, IHasPayloadType, ILoggableProtoObject
{
  private IExtension __pbn__extensionData;
  private ProtoCSPayloadType? __pbn__PayloadType;
  private string __pbn__Symbol;
  private long? __pbn__SymbolId;
  
  IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  {
    return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
  }

  [ProtoMember(1, Name = "payloadType")]
  [DefaultValue(ProtoCSPayloadType.PROTO_GET_TRENDBARS_RES)]
  public ProtoCSPayloadType PayloadType
  {
	  get => this.__pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GET_TRENDBARS_RES;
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
    // A null field reads as empty, but ShouldSerializeSymbol tests the field itself. So assigning
    // "" still marks Symbol as present and sends it.
    get => this.__pbn__Symbol ?? "";
    set => this.__pbn__Symbol = value;
  }
  
  public bool ShouldSerializeSymbol() => this.__pbn__Symbol != null;

  public void ResetSymbol() => this.__pbn__Symbol = null;

  [ProtoMember(3, IsRequired = true, Name = "period")]
  public ProtoTrendbarPeriod Period { get; set; } = ProtoTrendbarPeriod.M1;

  [ProtoMember(4, IsRequired = true, Name = "timestamp")]
  public long Timestamp { get; set; }

  [ProtoMember(5, Name = "trendbar")]
  public List<ProtoTrendbar> Trendbar { get; } = new List<ProtoTrendbar>();

  [ProtoMember(6, Name = "symbolId")]
  public long SymbolId
  {
    get => this.__pbn__SymbolId ?? 0L;
    set => this.__pbn__SymbolId = new long?(value);
  }

  public bool ShouldSerializeSymbolId() => this.__pbn__SymbolId.HasValue;

  public void ResetSymbolId() => this.__pbn__SymbolId = new long?();

	/// <summary>
	/// Numeric view of PayloadType for IHasPayloadType consumers.
	/// </summary>
	uint IHasPayloadType.PayloadType => (uint) this.PayloadType;
	
	public void Log(IProtoLogBuilder protoLogger)
  {
		protoLogger
			.Property(Period, "Period")
			.Property(Symbol, ShouldSerializeSymbol(), "Symbol")
			.Property(SymbolId, ShouldSerializeSymbolId(), "SymbolId")
			.Property(Timestamp, "Timestamp")
			.ListProperty(Trendbar, "Trendbar");
  }
}
