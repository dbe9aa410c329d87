	/*
	 * Request for a page of message history, mapped to protobuf fields 1 to 7 through protobuf-net
	 * attributes. NewOnly and LastMessages are required plain booleans and are written even when
	 * false. The message-id range, broker name and deprecated plant id are optional, and each
	 * tracks presence through a nullable or null-able backing field. Log hands every field except
	 * the payload type to the logger, with presence flags for the optional ones.
	 */
	using ProtoBuf;
	using System;
	using System.ComponentModel;
	using Core.Connection.Protobuf.Common;
	
	using global::ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
  [ProtoContract()]
  public class ProtoCIDGetMessageHistoryReq : IExtensible, IHasPayloadType, ILoggableProtoObject
  {
    private IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;
    private string __pbn__PlantId;
    private long? __pbn__FromMessageId;
    private long? __pbn__ToMessageId;
    private string __pbn__BrokerName;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

    [ProtoMember(1, IsRequired = false, Name=@"payloadType", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(ProtoCHPayloadType.CID_GET_MESSAGE_HISTORY_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CID_GET_MESSAGE_HISTORY_REQ;
      set => this.__pbn__PayloadType = value;
    }

    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;

    public void ResetPayloadType() => this.__pbn__PayloadType = new ProtoCHPayloadType?();

    [Obsolete]
    [ProtoMember(2, IsRequired = false, Name=@"plantId", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string PlantId
    {
      // Null means absent and reads as the empty string. Assigning "" makes the field present, so
      // ShouldSerializePlantId returns true and an empty string goes on the wire. Only
      // ResetPlantId or assigning null removes it.
      get => this.__pbn__PlantId ?? "";
      set => this.__pbn__PlantId = value;
    }

    public bool ShouldSerializePlantId() => this.__pbn__PlantId != null;

    public void ResetPlantId() => this.__pbn__PlantId = (string) null;

    /// <summary>
    /// There is no nullable backing field here, so the receiver cannot tell an unset flag from an
    /// explicit false.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name=@"newOnly", DataFormat = DataFormat.Default)]
    public bool NewOnly { get; set; }

    [ProtoMember(4, IsRequired = true, Name=@"lastMessages", DataFormat = DataFormat.Default)]
    public bool LastMessages { get; set; }

    [ProtoMember(5, IsRequired = false, Name=@"fromMessageId", DataFormat = DataFormat.TwosComplement)]
    public long FromMessageId
    {
      get => this.__pbn__FromMessageId ?? 0L;
      // The value is encoded as a plain varint without zigzag, so a negative id costs ten bytes on
      // the wire. Setting 0 still counts as present and is written.
      set => this.__pbn__FromMessageId = new long?(value);
    }

    public bool ShouldSerializeFromMessageId() => this.__pbn__FromMessageId.HasValue;

    public void ResetFromMessageId() => this.__pbn__FromMessageId = new long?();

    [ProtoMember(6, IsRequired = false, Name=@"toMessageId", DataFormat = DataFormat.TwosComplement)]
    public long ToMessageId
    {
      get => this.__pbn__ToMessageId ?? 0L;
      set => this.__pbn__ToMessageId = new long?(value);
    }

    public bool ShouldSerializeToMessageId() => this.__pbn__ToMessageId.HasValue;

    public void ResetToMessageId() => this.__pbn__ToMessageId = new long?();

    [ProtoMember(7, IsRequired = false, Name=@"brokerName", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string BrokerName
    {
      get => this.__pbn__BrokerName ?? "";
      set => this.__pbn__BrokerName = value;
    }

    /// <summary>
    /// Same null-versus-empty rule as PlantId: the broker name is written whenever it is non-null,
    /// even if empty.
    /// </summary>
    public bool ShouldSerializeBrokerName() => this.__pbn__BrokerName != null;

    public void ResetBrokerName() => this.__pbn__BrokerName = (string) null;

    uint IHasPayloadType.PayloadType => checked ((uint) this.PayloadType);

    public void Log(IProtoLogBuilder protoLogger)
    {
      // Required booleans have no presence flag and are logged unconditionally.
      protoLogger
        .Property<string>(this.BrokerName, this.ShouldSerializeBrokerName(), "BrokerName")
        .Property<long>(this.FromMessageId, this.ShouldSerializeFromMessageId(), "FromMessageId")
        .Property<bool>(this.LastMessages, "LastMessages")
        .Property<bool>(this.NewOnly, "NewOnly")
        .Property<string>(this.PlantId, this.ShouldSerializePlantId(), "PlantId")
        .Property<long>(this.ToMessageId, this.ShouldSerializeToMessageId(), "ToMessageId");
    }
  }
}
