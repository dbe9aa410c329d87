/*
 * Holds a single required SymbolId, which is written on every serialization even when it is 0. It
 * also has an optional PayloadType that falls back to the snapshot-subscribe request type when
 * unset. Log records only SymbolId.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common;

[ProtoContract]
public class ProtoSubscribeDepthSnapshotReq : IExtensible, ILoggableProtoObject, IHasPayloadType
{
  private IExtension __pbn__extensionData;
  private ProtoCSPayloadType? __pbn__PayloadType;

  IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  {
    return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
  }

  [ProtoMember(1, Name = "payloadType")]
  [DefaultValue(ProtoCSPayloadType.PROTO_SUBSCRIBE_DEPTH_SNAPSHOT_REQ)]
  public ProtoCSPayloadType PayloadType
  {
	  // The fallback matches the DefaultValue attribute, so an unset field reads the same as one
	  // holding the default.
	  get => this.__pbn__PayloadType ?? ProtoCSPayloadType.PROTO_SUBSCRIBE_DEPTH_SNAPSHOT_REQ;
	  set => this.__pbn__PayloadType = new ProtoCSPayloadType?(value);
  }

  public bool ShouldSerializePayloadType() => this.__pbn__PayloadType.HasValue;

  public void ResetPayloadType()
  {
    this.__pbn__PayloadType = new ProtoCSPayloadType?();
  }

  [ProtoMember(2, IsRequired = true, Name = "symbolId")]
  public long SymbolId { get; set; }

  public void Log(IProtoLogBuilder builder)
  {
	  builder.Property(SymbolId, "SymbolId");
  }

  uint IHasPayloadType.PayloadType => (uint) this.PayloadType;
}
