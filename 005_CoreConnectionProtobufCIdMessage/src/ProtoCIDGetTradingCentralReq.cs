/*
 * Defines the protobuf-net request for trading central data: a required type, term, culture and
 * broker name, plus a repeated list of symbols. PayloadType falls back to the request code when
 * unset and is only written after assignment. The symbol list is created with the object and
 * exposed without a setter, so callers fill it in place and deserialization appends to it. Log
 * reports the scalar fields and then the symbol list, and IHasPayloadType gives the payload type
 * as a uint.
 */
using Core.Connection.Protobuf.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Buffers;
using System.ComponentModel;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
  [global::ProtoBuf.ProtoContract()]
  public class ProtoCIDGetTradingCentralReq : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    /// <summary>
    /// The ref lets the library create the extension store lazily; unrecognised fields are kept
    /// there.
    /// </summary>
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    private global::System.Nullable<ProtoCHPayloadType> __pbn__PayloadType;
    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_GET_TRADING_CENTRAL_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      // Unset reads as the request's own code, so the field need not be assigned before sending.
      get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_GET_TRADING_CENTRAL_REQ;
      set => __pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    [global::ProtoBuf.ProtoMember(2, Name=@"type", IsRequired = true)]
    public ProtoCIDTradingCentralType Type { get; set; }

    [global::ProtoBuf.ProtoMember(3, Name=@"symbol")]
    public global::System.Collections.Generic.List<string> Symbol { get; } = new global::System.Collections.Generic.List<string>();

    [global::ProtoBuf.ProtoMember(4, Name=@"term", IsRequired = true)]
    public ProtoCIDAnalyticalDataTargetTerm Term { get; set; }

    /// <summary>
    /// Culture is required, so it is always written even when empty.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, Name=@"culture", IsRequired = true)]
    public string Culture { get; set; }

    [global::ProtoBuf.ProtoMember(6, Name=@"brokerName", IsRequired = true)]
    public string BrokerName { get; set; }

    uint IHasPayloadType.PayloadType => (uint)PayloadType;

    /// <summary>
    /// The symbols are logged last, through the list form of the builder.
    /// </summary>
    public void Log(IProtoLogBuilder protoLogger) => protoLogger
      .Property(Term, "Term")
      .Property(Culture, "Culture")
      .Property(BrokerName, "BrokerName")
      .ListProperty((IList<string>)Symbol, "Symbol");
  }

}
