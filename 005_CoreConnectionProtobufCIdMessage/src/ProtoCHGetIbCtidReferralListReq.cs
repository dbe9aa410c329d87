/*
 * Describes a request for the IbCtid referral list of one plant within a from/to timestamp range,
 * with an optional Live flag. Required fields 2 to 4 are always part of the contract. Payload type
 * and Live are written only once assigned, which their nullable backing fields track.
 */
#nullable disable
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
  [ProtoContract]
  public class ProtoCHGetIbCtidReferralListReq : ProtoBuf.IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    private ProtoBuf.IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;
    /// <summary>
    /// Null means Live was never set. The getter then reports false, and ShouldSerializeLive keeps
    /// field 5 out of the encoding.
    /// </summary>
    private bool? __pbn__Live;

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

    [ProtoMember(1, Name = "payloadType")]
    [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.CH_GET_IB_CTID_REFERRAL_LIST_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CH_GET_IB_CTID_REFERRAL_LIST_REQ;
      set => this.__pbn__PayloadType = new ProtoCHPayloadType?(value);
    }

    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType.HasValue;

    public void ResetPayloadType() => this.__pbn__PayloadType = new ProtoCHPayloadType?();

    [ProtoMember(2, IsRequired = true, Name = "plantId")]
    public string PlantId { get; set; }

    [ProtoMember(3, IsRequired = true, Name = "fromTimestamp")]
    public long FromTimestamp { get; set; }

    [ProtoMember(4, IsRequired = true, Name = "toTimestamp")]
    public long ToTimestamp { get; set; }

    [ProtoMember(5, Name = "live")]
    public bool Live
    {
      get => this.__pbn__Live ?? false;
      set => this.__pbn__Live = new bool?(value);
    }

    public bool ShouldSerializeLive() => this.__pbn__Live.HasValue;

    public void ResetLive() => this.__pbn__Live = new bool?();

    /// <summary>
    /// Logs properties in name order rather than field order. Live is passed together with
    /// ShouldSerializeLive, so the builder also learns whether the flag was set, not only its false
    /// default.
    /// </summary>
    public void Log(IProtoLogBuilder builder) => builder.TimestampProperty(this.FromTimestamp, nameof (FromTimestamp)).Property<bool>(this.Live, this.ShouldSerializeLive(), nameof (Live)).Property<string>(this.PlantId, nameof (PlantId)).TimestampProperty(this.ToTimestamp, nameof (ToTimestamp));

    uint IHasPayloadType.PayloadType => (uint) this.PayloadType;
  }
}
