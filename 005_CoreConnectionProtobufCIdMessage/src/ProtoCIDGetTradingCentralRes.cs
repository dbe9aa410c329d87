/*
 * Defines the protobuf-net response to the trading central request, carrying a repeated list of
 * trading central entries. The list is built with the object and has no setter, so deserialized
 * entries are added to it and callers fill it in place. PayloadType reads as the response code
 * unless assigned. Log writes the list in multi-line form, and IHasPayloadType gives the payload
 * type as a uint.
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
  public class ProtoCIDGetTradingCentralRes : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject
  {
    private global::ProtoBuf.IExtension __pbn__extensionData;
    /// <summary>
    /// Unknown fields end up in the extension store that the library creates through this ref.
    /// </summary>
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    private global::System.Nullable<ProtoCHPayloadType> __pbn__PayloadType;
    [global::ProtoBuf.ProtoMember(1, Name=@"payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_GET_TRADING_CENTRAL_RES)]
    public ProtoCHPayloadType PayloadType
    {
      // The fallback lets an instance report the response code without field 1 being serialized.
      get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_GET_TRADING_CENTRAL_RES;
      set => __pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
    public void ResetPayloadType() => __pbn__PayloadType = null;

    [global::ProtoBuf.ProtoMember(2, Name=@"data")]
    public global::System.Collections.Generic.List<ProtoCIDTradingCentral> Data { get; } = new global::System.Collections.Generic.List<ProtoCIDTradingCentral>();

    uint IHasPayloadType.PayloadType => (uint)PayloadType;

    /// <summary>
    /// Each entry is logged on its own line through ListPropertyOptions.MultipleLine.
    /// </summary>
    public void Log(IProtoLogBuilder protoLogger) => protoLogger
      .ListProperty((IList<ProtoCIDTradingCentral>) Data, "Data", ListPropertyOptions.MultipleLine);
  }

}
