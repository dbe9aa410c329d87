/*
 * Defines a request message that carries only its payload type, so its wire form is an optional
 * field 1 plus any unknown fields protobuf-net keeps for round-tripping.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
  [ProtoContract]
  public class ProtoCHManagerAWSCredentialsReq : IExtensible, IHasPayloadType
  {
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

    private IExtension __pbn__extensionData;
    /// <summary>
    /// Null means unassigned. The getter then reports the request's own type constant, and
    /// ShouldSerializePayloadType returns false, so field 1 is not written.
    /// </summary>
    private ProtoCHPayloadType? __pbn__PayloadType;
    [ProtoMember(1, Name = @"payloadType")]
    [System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_MANAGER_AWS_CREDENTIALS_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_AWS_CREDENTIALS_REQ;
      set => this.__pbn__PayloadType = value;
    }
    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
    public void ResetPayloadType() => this.__pbn__PayloadType = null;

    uint IHasPayloadType.PayloadType => checked((uint) this.PayloadType);
  }
}
