/*
 * Request message for an available-funds query, serialized with protobuf-net. Each optional field
 * keeps a nullable backing field so that an unset value can be told apart from an explicit
 * default. Its getter falls back to a default, its ShouldSerialize method reports whether it was
 * set (and so whether protobuf-net writes it), and its Reset method clears it again. The payload
 * type is exposed both as the enum and, through IHasPayloadType, as a raw uint.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;


#pragma warning disable 1591
namespace Core.Connection.Protobuf.JavaMirror.Messages
{
  [ProtoContract]
  public class ProtoJMAvailableFundsReq : IExtensible, IHasPayloadType, ILoggableProtoObject
  {
    /// <summary>
    /// Holds unknown fields met while deserializing. GetExtensionObject creates it only when
    /// createIfMissing is true, so those fields can be carried through a round trip.
    /// </summary>
    private IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;
    private bool? __pbn__ReturnUnrealizedFeesForSubaccount;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
    }

    [ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCHPayloadType.JM_AVAILABLE_FUNDS_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      get
      {
        ProtoCHPayloadType? payloadType = this.__pbn__PayloadType;
        // When unset, this reads as the message's own type. A fresh instance therefore reports
        // JM_AVAILABLE_FUNDS_REQ while ShouldSerializePayloadType still returns false.
        return !payloadType.HasValue ? ProtoCHPayloadType.JM_AVAILABLE_FUNDS_REQ : payloadType.GetValueOrDefault();
      }
      set => this.__pbn__PayloadType = new ProtoCHPayloadType?(value);
    }

    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType.HasValue;

    public void ResetPayloadType() => this.__pbn__PayloadType = new ProtoCHPayloadType?();

    [ProtoMember(2, Name = "plantId", IsRequired = true)]
    public string PlantId { get; set; }

    [ProtoMember(3, Name = "traderLogin", IsRequired = true)]
    public long TraderLogin { get; set; }

    [ProtoMember(4, Name = "returnUnrealizedFeesForSubaccount", IsRequired = false)]
    public bool ReturnUnrealizedFeesForSubaccount
    {
      get
      {
        bool? unrealizedFeesForSubaccount = this.__pbn__ReturnUnrealizedFeesForSubaccount;
        // Unset and an explicit false both read false, and only
        // ShouldSerializeReturnUnrealizedFeesForSubaccount tells the two apart.
        return !unrealizedFeesForSubaccount.HasValue ? false : unrealizedFeesForSubaccount.GetValueOrDefault();
      }
      set => this.__pbn__ReturnUnrealizedFeesForSubaccount = new bool?(value);
    }

    public bool ShouldSerializeReturnUnrealizedFeesForSubaccount() => this.__pbn__ReturnUnrealizedFeesForSubaccount.HasValue;

    public void ResetReturnUnrealizedFeesForSubaccount() => this.__pbn__ReturnUnrealizedFeesForSubaccount = new bool?();

    uint IHasPayloadType.PayloadType => (uint) this.PayloadType;

    /// <summary>
    /// The optional field is passed with its set flag so the builder receives presence as well as
    /// value; the two required fields are passed without one.
    /// </summary>
    public void Log(IProtoLogBuilder protoLogger) => protoLogger.StringProperty(this.PlantId, "PlantId").Property<long>(this.TraderLogin, "TraderLogin").Property<bool>(this.ReturnUnrealizedFeesForSubaccount, this.ShouldSerializeReturnUnrealizedFeesForSubaccount(), "ReturnUnrealizedFeesForSubaccount");
  }
}
