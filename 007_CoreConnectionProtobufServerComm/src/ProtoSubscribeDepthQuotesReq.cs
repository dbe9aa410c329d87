/*
 * Asks for depth quotes for a set of symbols, named either by the obsolete SymbolName list or by
 * the SymbolId array, with an optional WithTimestamp flag. PayloadType and WithTimestamp use
 * nullable backing fields, so whether they were set is tracked apart from their value. Log skips
 * empty lists and passes the flag together with its presence.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common;

[ProtoContract]
public class ProtoSubscribeDepthQuotesReq : IExtensible, IHasPayloadType, ILoggableProtoObject
{
  private IExtension __pbn__extensionData;
  private ProtoCSPayloadType? __pbn__PayloadType;
  private bool? __pbn__WithTimestamp;

  IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  {
    return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
  }

  [ProtoMember(1, Name = "payloadType")]
  [DefaultValue(ProtoCSPayloadType.PROTO_SUBSCRIBE_DEPTH_QUOTES_REQ)]
  public ProtoCSPayloadType PayloadType
  {
    get => this.__pbn__PayloadType ?? ProtoCSPayloadType.PROTO_SUBSCRIBE_DEPTH_QUOTES_REQ;
    set => this.__pbn__PayloadType = new ProtoCSPayloadType?(value);
  }

  public bool ShouldSerializePayloadType() => this.__pbn__PayloadType.HasValue;

  public void ResetPayloadType()
  {
    this.__pbn__PayloadType = new ProtoCSPayloadType?();
  }

  [ProtoMember(2, Name = "symbolName")]
  [Obsolete]
  public List<string> SymbolName { get; } = new List<string>();

  [ProtoMember(3, Name = "symbolId")]
  public long[] SymbolId { get; set; }

  [ProtoMember(4, Name = "withTimestamp")]
  public bool WithTimestamp
  {
    // An unset flag reads false, the same as an explicit false. Only ShouldSerializeWithTimestamp
    // can tell the two apart.
    get => this.__pbn__WithTimestamp ?? false;
    set => this.__pbn__WithTimestamp = new bool?(value);
  }

  public bool ShouldSerializeWithTimestamp() => this.__pbn__WithTimestamp.HasValue;

  public void ResetWithTimestamp()
  {
    this.__pbn__WithTimestamp = new bool?();
  }

	uint IHasPayloadType.PayloadType => (uint) this.PayloadType;

  public void Log(IProtoLogBuilder protoLogger)
  {
    protoLogger
		  .ListProperty(SymbolName, "SymbolName", ListPropertyOptions.SkipEmpty)
		  .Property(WithTimestamp, ShouldSerializeWithTimestamp(), "WithTimestamp")
		  .ListProperty(SymbolId, "SymbolId", ListPropertyOptions.SkipEmpty);
  }
}
