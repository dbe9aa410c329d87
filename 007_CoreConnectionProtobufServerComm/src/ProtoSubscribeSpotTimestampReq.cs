/*
 * Requests spot timestamps for one required SymbolId, with an optional Indefinite flag. Indefinite
 * and PayloadType sit behind nullable fields, so each reads a default when unset but is serialized
 * only once assigned. Log writes SymbolId first, then Indefinite together with its presence flag.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common;

[ProtoContract]
public class ProtoSubscribeSpotTimestampReq : IExtensible, IHasPayloadType, ILoggableProtoObject
{
  private IExtension __pbn__extensionData;
  private ProtoCSPayloadType? __pbn__PayloadType;
  private bool? __pbn__Indefinite;

  IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  {
    return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
  }

  [ProtoMember(1, Name = "payloadType")]
  [DefaultValue(ProtoCSPayloadType.PROTO_SUBSCRIBE_SPOT_TIMESTAMP_REQ)]
  public ProtoCSPayloadType PayloadType
  {
	  get => this.__pbn__PayloadType ?? ProtoCSPayloadType.PROTO_SUBSCRIBE_SPOT_TIMESTAMP_REQ;
	  set => this.__pbn__PayloadType = new ProtoCSPayloadType?(value);
  }

  public bool ShouldSerializePayloadType() => this.__pbn__PayloadType.HasValue;

  public void ResetPayloadType()
  {
    this.__pbn__PayloadType = new ProtoCSPayloadType?();
  }

  /// <summary>
  /// Written every time, including as 0, because it is required and has no presence check.
  /// </summary>
  [ProtoMember(2, IsRequired = true, Name = "symbolId")]
  public long SymbolId { get; set; }

  [ProtoMember(3, Name = "indefinite")]
  public bool Indefinite
  {
	  // Reads false when unset. Setting Indefinite = false still records presence, so
	  // ShouldSerializeIndefinite turns true and field 3 is sent as false.
	  get => this.__pbn__Indefinite ?? false;
	  set => this.__pbn__Indefinite = new bool?(value);
  }

  public bool ShouldSerializeIndefinite() => this.__pbn__Indefinite.HasValue;

  public void ResetIndefinite()
  {
    this.__pbn__Indefinite = new bool?();
  }

  uint IHasPayloadType.PayloadType => (uint) this.PayloadType;

	public void Log(IProtoLogBuilder protoLogger)
  {
	  protoLogger
		  .Property(SymbolId, "SymbolId")
		  .Property(Indefinite, ShouldSerializeIndefinite(), "Indefinite");
  }
}
