/*
 * Response reporting two required integer counts, users and messages, plus the optional payload
 * type. Log records both counts.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
  [ProtoContract]
  public class ProtoCIDManagerSendPushRes : IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

    private IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;
    [ProtoMember(1, Name = @"payloadType")]
    [System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_MANAGER_SEND_PUSH_RES)]
    public ProtoCHPayloadType PayloadType
    {
      get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_SEND_PUSH_RES;
      set => this.__pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
    public void ResetPayloadType() => this.__pbn__PayloadType = null;

    /// <summary>
    /// As a required int this has no unset state: it reads 0 until assigned. IsRequired makes
    /// protobuf-net write it even when the value is 0.
    /// </summary>
    [ProtoMember(2, Name = @"usersAmount", IsRequired = true)]
    public int UsersAmount { get; set; }

    [ProtoMember(3, Name = @"messagesAmount", IsRequired = true)]
    public int MessagesAmount { get; set; }

    public void Log(IProtoLogBuilder builder)
    {
      // MessagesAmount is logged before UsersAmount, the reverse of their field numbers.
      builder.Property(this.MessagesAmount, nameof (this.MessagesAmount)).Property(this.UsersAmount, nameof (this.UsersAmount));
    }

    /// <summary>
    /// This is a checked conversion, so a payload type that does not fit in uint throws
    /// OverflowException.
    /// </summary>
    uint IHasPayloadType.PayloadType => checked((uint) this.PayloadType);
  }
}
