	/*
	 * Acknowledgement for the set-message-read request. Apart from any extension data, it carries
	 * only the optional payload type, whose getter falls back to CID_SET_MESSAGE_READ_RES. Unlike
	 * the other messages here, it implements no logging interface and has no Log method.
	 */
	using ProtoBuf;
	using System.ComponentModel;
	using Core.Connection.Protobuf.Common;
	
	using global::ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
  [ProtoContract()]
  public class ProtoCIDSetMessageReadRes : IExtensible, IHasPayloadType
  {
    private IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

    [ProtoMember(1, IsRequired = false, Name=@"payloadType", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(ProtoCHPayloadType.CID_SET_MESSAGE_READ_RES)]
    public ProtoCHPayloadType PayloadType
    {
      get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CID_SET_MESSAGE_READ_RES;
      set => this.__pbn__PayloadType = value;
    }

    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;

    public void ResetPayloadType() => this.__pbn__PayloadType = new ProtoCHPayloadType?();

    /// <summary>
    /// Checked conversion, so a negative enum value raises OverflowException.
    /// </summary>
    uint IHasPayloadType.PayloadType => checked ((uint) this.PayloadType);
  }
}
