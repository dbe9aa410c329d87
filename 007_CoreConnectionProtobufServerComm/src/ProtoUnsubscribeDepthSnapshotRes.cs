/*
 * Holds only its payload type. A fresh instance writes no declared field, yet its getter and its
 * IHasPayloadType view both report the unsubscribe-snapshot response type. It has no Log method,
 * because it does not implement ILoggableProtoObject.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common;

[ProtoContract]
public class ProtoUnsubscribeDepthSnapshotRes : IExtensible, IHasPayloadType
{
  private IExtension __pbn__extensionData;
  private ProtoCSPayloadType? __pbn__PayloadType;
  
  IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  {
    return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
  }

  [ProtoMember(1, Name = "payloadType")]
  [DefaultValue(ProtoCSPayloadType.PROTO_UNSUBSCRIBE_DEPTH_SNAPSHOT_RES)]
  public ProtoCSPayloadType PayloadType
  {
	  get => this.__pbn__PayloadType ?? ProtoCSPayloadType.PROTO_UNSUBSCRIBE_DEPTH_SNAPSHOT_RES;
	  set => this.__pbn__PayloadType = new ProtoCSPayloadType?(value);
  }

  public bool ShouldSerializePayloadType() => this.__pbn__PayloadType.HasValue;

  public void ResetPayloadType()
  {
    this.__pbn__PayloadType = new ProtoCSPayloadType?();
  }

  /// <summary>
  /// Casts the enum to uint, so the number matches the enum's underlying value.
  /// </summary>
  uint IHasPayloadType.PayloadType => (uint) this.PayloadType;
}
