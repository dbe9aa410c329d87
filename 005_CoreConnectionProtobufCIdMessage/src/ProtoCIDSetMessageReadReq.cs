	/*
	 * Request that marks one message, identified by a required id, as read, with an optional
	 * broker name and a deprecated optional plant id. Both strings use null as absent and read
	 * back as empty. The payload type follows the same presence pattern through its nullable field
	 * and its ShouldSerialize/Reset pair.
	 */
	using ProtoBuf;
	using System;
	using System.ComponentModel;
	using Core.Connection.Protobuf.Common;
	
	using global::ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
  [ProtoContract()]
  public class ProtoCIDSetMessageReadReq : IExtensible, IHasPayloadType, ILoggableProtoObject
  {
    private IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;
    private string __pbn__PlantId;
    private string __pbn__BrokerName;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

    [ProtoMember(1, IsRequired = false, Name=@"payloadType", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(ProtoCHPayloadType.CID_SET_MESSAGE_READ_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CID_SET_MESSAGE_READ_REQ;
      set => this.__pbn__PayloadType = value;
    }

    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;

    public void ResetPayloadType() => this.__pbn__PayloadType = new ProtoCHPayloadType?();

    [Obsolete]
    [ProtoMember(2, IsRequired = false, Name=@"plantId", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string PlantId
    {
      // Marked Obsolete, so code that uses this property gets a compiler warning. Assigning ""
      // still makes ShouldSerializePlantId true and writes an empty string.
      get => this.__pbn__PlantId ?? "";
      set => this.__pbn__PlantId = value;
    }

    public bool ShouldSerializePlantId() => this.__pbn__PlantId != null;

    public void ResetPlantId() => this.__pbn__PlantId = (string) null;

    /// <summary>
    /// Always written, even when 0, since there is no nullable backing field.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name=@"messageId", DataFormat = DataFormat.TwosComplement)]
    public long MessageId { get; set; }

    [ProtoMember(4, IsRequired = false, Name=@"brokerName", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string BrokerName
    {
      get => this.__pbn__BrokerName ?? "";
      set => this.__pbn__BrokerName = value;
    }

    public bool ShouldSerializeBrokerName() => this.__pbn__BrokerName != null;

    public void ResetBrokerName() => this.__pbn__BrokerName = (string) null;

    /// <summary>
    /// Throws OverflowException for a negative payload enum value rather than wrapping.
    /// </summary>
    uint IHasPayloadType.PayloadType => checked ((uint) this.PayloadType);

    public void Log(IProtoLogBuilder protoLogger)
    {
      // The strings are logged with their presence flags; the required MessageId goes in without
      // one.
      protoLogger
        .Property<string>(this.BrokerName, this.ShouldSerializeBrokerName(), "BrokerName")
        .Property<long>(this.MessageId, "MessageId")
        .Property<string>(this.PlantId, this.ShouldSerializePlantId(), "PlantId");
    }
  }
}
