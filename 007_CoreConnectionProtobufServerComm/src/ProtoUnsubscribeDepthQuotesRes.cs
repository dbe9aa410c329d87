/*
 * Answers an unsubscribe with its payload type and an obsolete SymbolName list, written as
 * protobuf-net fields 1 and 2. The SymbolName list is created with the object and is never null.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common;

[ProtoContract]
public class ProtoUnsubscribeDepthQuotesRes : IExtensible, IHasPayloadType, ILoggableProtoObject
{
  private IExtension __pbn__extensionData;
  private ProtoCSPayloadType? __pbn__PayloadType;

  IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  {
    return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
  }

  [ProtoMember(1, Name = "payloadType")]
  [DefaultValue(ProtoCSPayloadType.PROTO_UNSUBSCRIBE_DEPTH_QUOTES_RES)]
  public ProtoCSPayloadType PayloadType
  {
	  // When unset, this falls back to the unsubscribe-depth-quotes response type.
	  get => this.__pbn__PayloadType ?? ProtoCSPayloadType.PROTO_UNSUBSCRIBE_DEPTH_QUOTES_RES;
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

	uint IHasPayloadType.PayloadType => (uint) this.PayloadType;
	/// <summary>
	/// The body is empty, so nothing, not even SymbolName, reaches the builder for this message.
	/// </summary>
	public void Log(IProtoLogBuilder protoLogger)
  {
  }
}
