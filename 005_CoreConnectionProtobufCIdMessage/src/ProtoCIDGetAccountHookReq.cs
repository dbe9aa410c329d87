	/*
	 * Request message that carries one required plant identifier, mapped to protobuf fields 1 and
	 * 2 through protobuf-net attributes. The payload type sits in a nullable field, so it is
	 * written to the wire only after an explicit set. When it is unset, reads fall back to the
	 * request's own payload constant.
	 */
	using ProtoBuf;
	using System.ComponentModel;
	using Core.Connection.Protobuf.Common;
	
	using global::ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
  [ProtoContract()]
  public class ProtoCIDGetAccountHookReq : IExtensible, IHasPayloadType, ILoggableProtoObject
  {
    private IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

    [ProtoMember(1, IsRequired = false, Name=@"payloadType", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(ProtoCHPayloadType.CID_GET_ACCOUNT_HOOK_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CID_GET_ACCOUNT_HOOK_REQ;
      set => this.__pbn__PayloadType = value;
    }

    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;

    public void ResetPayloadType() => this.__pbn__PayloadType = new ProtoCHPayloadType?();

    [ProtoMember(2, IsRequired = true, Name=@"plantId", DataFormat = DataFormat.Default)]
    public string PlantId { get; set; }

    /// <summary>
    /// Checked cast, so a negative enum value throws OverflowException instead of wrapping to a
    /// large uint.
    /// </summary>
    uint IHasPayloadType.PayloadType => checked ((uint) this.PayloadType);

    public void Log(IProtoLogBuilder protoLogger) => protoLogger.Property<string>(this.PlantId, "PlantId");
  }
}
