	/*
	 * Manager-side request for the message history of a given user, mapped to protobuf fields 1 to
	 * 8 through protobuf-net attributes. UserId, NewOnly and LastMessages are required plain
	 * values and are always written. The id range, broker name and region id are optional. Each
	 * optional field has a nullable backing value, a ShouldSerialize* method that controls whether
	 * it is written, and a Reset* method that clears it. Log leaves out RegionId and the payload
	 * type.
	 */
	using ProtoBuf;
	using System.ComponentModel;
	using Core.Connection.Protobuf.Common;
	
	using global::ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
  [ProtoContract()]
  public class ProtoCIDManagerGetMessageHistoryOfUserReq : IExtensible, IHasPayloadType, ILoggableProtoObject
  {
    private IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;
    private long? __pbn__FromMessageId;
    private long? __pbn__ToMessageId;
    private string __pbn__BrokerName;
    private long? __pbn__RegionId;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

    [ProtoMember(1, IsRequired = false, Name=@"payloadType", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(ProtoCHPayloadType.CID_MANAGER_GET_MESSAGE_HISTORY_OF_USER_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_GET_MESSAGE_HISTORY_OF_USER_REQ;
      set => this.__pbn__PayloadType = value;
    }

    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;

    public void ResetPayloadType() => this.__pbn__PayloadType = new ProtoCHPayloadType?();

    /// <summary>
    /// Required, so it is written even when 0, and the receiver has no way to see whether it was
    /// set.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"userId", DataFormat = DataFormat.TwosComplement)]
    public long UserId { get; set; }

    [ProtoMember(3, IsRequired = true, Name=@"newOnly", DataFormat = DataFormat.Default)]
    public bool NewOnly { get; set; }

    [ProtoMember(4, IsRequired = true, Name=@"lastMessages", DataFormat = DataFormat.Default)]
    public bool LastMessages { get; set; }

    [ProtoMember(5, IsRequired = false, Name=@"fromMessageId", DataFormat = DataFormat.TwosComplement)]
    public long FromMessageId
    {
      // An unset value reads as 0. Use ShouldSerializeFromMessageId to tell a missing lower bound
      // from an explicit 0, which is still written.
      get => this.__pbn__FromMessageId ?? 0L;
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
      // Null is absent and reads as "". An assigned empty string counts as present and is
      // serialized.
      get => this.__pbn__BrokerName ?? "";
      set => this.__pbn__BrokerName = value;
    }

    public bool ShouldSerializeBrokerName() => this.__pbn__BrokerName != null;

    public void ResetBrokerName() => this.__pbn__BrokerName = (string) null;

    [ProtoMember(8, IsRequired = false, Name=@"regionId", DataFormat = DataFormat.TwosComplement)]
    public long RegionId
    {
      get => this.__pbn__RegionId ?? 0L;
      // Negative ids are encoded as ten-byte varints because TwosComplement skips zigzag encoding.
      set => this.__pbn__RegionId = new long?(value);
    }

    public bool ShouldSerializeRegionId() => this.__pbn__RegionId.HasValue;

    public void ResetRegionId() => this.__pbn__RegionId = new long?();

    uint IHasPayloadType.PayloadType => checked ((uint) this.PayloadType);

    public void Log(IProtoLogBuilder protoLogger)
    {
      // RegionId is not passed here. Required fields go in without a presence flag.
      protoLogger
        .Property<string>(this.BrokerName, this.ShouldSerializeBrokerName(), "BrokerName")
        .Property<long>(this.FromMessageId, this.ShouldSerializeFromMessageId(), "FromMessageId")
        .Property<bool>(this.LastMessages, "LastMessages")
        .Property<bool>(this.NewOnly, "NewOnly")
        .Property<long>(this.ToMessageId, this.ShouldSerializeToMessageId(), "ToMessageId")
        .Property<long>(this.UserId, "UserId");
    }
  }
}
