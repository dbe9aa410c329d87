/*
 * Names the symbols whose depth quotes should stop, either through the obsolete SymbolName list or
 * the SymbolId array, plus the usual optional PayloadType. Log lists SymbolId before SymbolName
 * and leaves out either one when it is empty.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common;

[ProtoContract]
public class ProtoUnsubscribeDepthQuotesReq : IExtensible, IHasPayloadType, ILoggableProtoObject
{
  private IExtension __pbn__extensionData;
  private ProtoCSPayloadType? __pbn__PayloadType;

  IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  {
    return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
  }

  [ProtoMember(1, Name = "payloadType")]
  [DefaultValue(ProtoCSPayloadType.PROTO_UNSUBSCRIBE_DEPTH_QUOTES_REQ)]
  public ProtoCSPayloadType PayloadType
  {
	  get => this.__pbn__PayloadType ?? ProtoCSPayloadType.PROTO_UNSUBSCRIBE_DEPTH_QUOTES_REQ;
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

  uint IHasPayloadType.PayloadType => (uint) this.PayloadType;

  public void Log(IProtoLogBuilder protoLogger)
  {
	  protoLogger
		  .ListProperty(SymbolId, "SymbolId", ListPropertyOptions.SkipEmpty)
		  .ListProperty(SymbolName, "SymbolName", ListPropertyOptions.SkipEmpty);
  }
}
