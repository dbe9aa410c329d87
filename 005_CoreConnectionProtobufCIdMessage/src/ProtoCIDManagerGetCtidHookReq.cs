	/*
	 * Request message that carries one required user id, written as a plain two's-complement
	 * varint in field 2. Its optional payload type is written only after an explicit set and
	 * otherwise reads back as the request's own payload constant.
	 */
	using ProtoBuf;
	using System.ComponentModel;
	using Core.Connection.Protobuf.Common;
	
	using global::ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
  [ProtoContract()]
  public class ProtoCIDManagerGetCtidHookReq : IExtensible, IHasPayloadType, ILoggableProtoObject
  {
    private IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

    [ProtoMember(1, IsRequired = false, Name=@"payloadType", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(ProtoCHPayloadType.CID_MANAGER_GET_CTID_HOOK_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_GET_CTID_HOOK_REQ;
      set => this.__pbn__PayloadType = value;
    }

    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;

    public void ResetPayloadType() => this.__pbn__PayloadType = new ProtoCHPayloadType?();

    /// <summary>
    /// Required with no presence tracking, so 0 is always written and cannot be told apart from an
    /// unset id.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"userId", DataFormat = DataFormat.TwosComplement)]
    public long UserId { get; set; }

    uint IHasPayloadType.PayloadType => checked ((uint) this.PayloadType);

    public void Log(IProtoLogBuilder protoLogger) => protoLogger.Property<long>(this.UserId, "UserId");
  }
}
