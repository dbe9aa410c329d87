/*
 * Request message for a collateral report on one broker name between two timestamps, serialized
 * with protobuf-net. Its fields, field numbers and logging match the collateral history request,
 * and only the payload type fallback JM_COLLATERAL_REPORT_REQ distinguishes the two on the wire.
 * The required fields are plain auto-properties that are always written, while the payload type is
 * written only after it has been assigned.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;


#pragma warning disable 1591
namespace Core.Connection.Protobuf.JavaMirror.Messages
{
  [ProtoContract]
  public class ProtoJMCollateralReportReq : IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    private IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
    }

    [ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCHPayloadType.JM_COLLATERAL_REPORT_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      get
      {
        ProtoCHPayloadType? payloadType = this.__pbn__PayloadType;
        // When unset this reads JM_COLLATERAL_REPORT_REQ, so a reader sees the correct type even
        // if the sender left field 1 out.
        return !payloadType.HasValue ? ProtoCHPayloadType.JM_COLLATERAL_REPORT_REQ : payloadType.GetValueOrDefault();
      }
      set => this.__pbn__PayloadType = new ProtoCHPayloadType?(value);
    }

    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType.HasValue;

    public void ResetPayloadType() => this.__pbn__PayloadType = new ProtoCHPayloadType?();

    [ProtoMember(2, Name = "brokerName", IsRequired = true)]
    public string BrokerName { get; set; }

    [ProtoMember(3, Name = "fromTimestamp", IsRequired = true)]
    public long FromTimestamp { get; set; }

    [ProtoMember(4, Name = "toTimestamp", IsRequired = true)]
    public long ToTimestamp { get; set; }

    public void Log(IProtoLogBuilder builder) => builder.Property<string>(this.BrokerName, "BrokerName").TimestampProperty(this.FromTimestamp, "FromTimestamp").TimestampProperty(this.ToTimestamp, "ToTimestamp");

    uint IHasPayloadType.PayloadType => (uint) this.PayloadType;
  }
}
