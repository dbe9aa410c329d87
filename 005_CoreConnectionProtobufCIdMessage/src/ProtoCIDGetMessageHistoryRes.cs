	/*
	 * Response that carries the message history as a repeated protobuf field of ProtoCIDMessage
	 * entries, plus the usual optional payload type. Log passes the list to the logger with the
	 * Count option of ListPropertyOptions.
	 */
	using ProtoBuf;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using Core.Connection.Protobuf.Common;
	
	using global::ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
  [ProtoContract()]
  public class ProtoCIDGetMessageHistoryRes : IExtensible, IHasPayloadType, ILoggableProtoObject
  {
    private IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;
    /// <summary>
    /// Created with the object and never replaced, so the property is get-only. protobuf-net adds
    /// decoded entries to this same instance. An empty list writes no field 2 at all.
    /// </summary>
    private readonly List<ProtoCIDMessage> _Message = new List<ProtoCIDMessage>();

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

    [ProtoMember(1, IsRequired = false, Name=@"payloadType", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(ProtoCHPayloadType.CID_GET_MESSAGE_HISTORY_RES)]
    public ProtoCHPayloadType PayloadType
    {
      get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CID_GET_MESSAGE_HISTORY_RES;
      set => this.__pbn__PayloadType = value;
    }

    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;

    public void ResetPayloadType() => this.__pbn__PayloadType = new ProtoCHPayloadType?();

    [ProtoMember(2, Name=@"message", DataFormat = DataFormat.Default)]
    public List<ProtoCIDMessage> Message => this._Message;

    uint IHasPayloadType.PayloadType => checked ((uint) this.PayloadType);

    public void Log(IProtoLogBuilder protoLogger) => 
      protoLogger.ListProperty<ProtoCIDMessage>((IList<ProtoCIDMessage>) this.Message, "Message", ListPropertyOptions.Count);
  }
}
