	/*
	 * Manager response that holds the requested user's messages as repeated protobuf field 2 of
	 * ProtoCIDMessage entries. It also has an optional payload type that reads back as its own
	 * constant when unset. Log reports the list through ListProperty with the Count option.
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
  public class ProtoCIDManagerGetMessageHistoryOfUserRes : IExtensible, IHasPayloadType, ILoggableProtoObject
  {
    private IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;
    /// <summary>
    /// Readonly and exposed without a setter. protobuf-net fills this same list while decoding, and
    /// callers add to it rather than assign a new one. With no entries, field 2 is simply absent
    /// from the output.
    /// </summary>
    private readonly List<ProtoCIDMessage> _Message = new List<ProtoCIDMessage>();

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

    [ProtoMember(1, IsRequired = false, Name=@"payloadType", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(ProtoCHPayloadType.CID_MANAGER_GET_MESSAGE_HISTORY_OF_USER_RES)]
    public ProtoCHPayloadType PayloadType
    {
      get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_GET_MESSAGE_HISTORY_OF_USER_RES;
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
