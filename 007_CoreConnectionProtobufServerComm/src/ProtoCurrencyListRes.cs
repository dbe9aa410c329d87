/*
 * Sealed response message carrying ProtoCurrency entries under field 2, with a payload type that
 * reads as the currency-list response value until assigned. Log passes the list to the builder
 * with ListPropertyOptions.NewLine instead of None.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
  [ProtoContract]
  public sealed class ProtoCurrencyListRes : IExtensible, IHasPayloadType, ILoggableProtoObject
  {
    private IExtension __pbn__extensionData;
    /// <summary>
    /// Assigned only through the setter; ResetPayloadType returns it to null so the next write
    /// drops field 1.
    /// </summary>
    private ProtoCSPayloadType? __pbn__PayloadType;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
    }

    [ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCSPayloadType.PROTO_CURRENCY_LIST_RES)]
    public ProtoCSPayloadType PayloadType
    {
      get
      {
        ProtoCSPayloadType? payloadType = this.__pbn__PayloadType;
        // A fresh response returns PROTO_CURRENCY_LIST_RES here without anything having been
        // written to the backing field.
        return !payloadType.HasValue ? ProtoCSPayloadType.PROTO_CURRENCY_LIST_RES : payloadType.GetValueOrDefault();
      }
      set
      {
        this.__pbn__PayloadType = new ProtoCSPayloadType?(value);
      }
    }

    public bool ShouldSerializePayloadType()
    {
      return this.__pbn__PayloadType.HasValue;
    }

    public void ResetPayloadType()
    {
      this.__pbn__PayloadType = new ProtoCSPayloadType?();
    }

    uint IHasPayloadType.PayloadType
    {
      get
      {
        return (uint) this.PayloadType;
      }
    }

    /// <summary>
    /// Get-only and never null; callers add entries rather than assigning a new list.
    /// </summary>
    [ProtoMember(2, Name = "currency")]
    public List<ProtoCurrency> Currency { get; } = new List<ProtoCurrency>();

    public void Log(IProtoLogBuilder protoLogger)
    {
      protoLogger.ListProperty<ProtoCurrency>((IList<ProtoCurrency>) this.Currency, nameof (Currency), ListPropertyOptions.NewLine);
    }
  }
}
