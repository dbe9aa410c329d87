/*
 * Request message for collateral history of one broker name between two timestamps, serialized
 * with protobuf-net. All three data fields are required plain properties, so they are written even
 * when empty or zero. Only the payload type is optional, falling back to
 * JM_COLLATERAL_HISTORY_REQ. Log sends the two timestamps through TimestampProperty rather than
 * the generic Property call.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;


#pragma warning disable 1591
namespace Core.Connection.Protobuf.JavaMirror.Messages
{
  [ProtoContract]
  public class ProtoJMCollateralHistoryReq : IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    /// <summary>
    /// Keeps unrecognised fields from incoming data; it is created only when protobuf-net asks with
    /// createIfMissing set to true.
    /// </summary>
    private IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
    }

    [ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCHPayloadType.JM_COLLATERAL_HISTORY_REQ)]
    public ProtoCHPayloadType PayloadType
    {
      get
      {
        ProtoCHPayloadType? payloadType = this.__pbn__PayloadType;
        return !payloadType.HasValue ? ProtoCHPayloadType.JM_COLLATERAL_HISTORY_REQ : payloadType.GetValueOrDefault();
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

    /// <summary>
    /// BrokerName goes through the generic Property&lt;string&gt; here, whereas the available-funds
    /// request logs its string through StringProperty.
    /// </summary>
    public void Log(IProtoLogBuilder builder) => builder.Property<string>(this.BrokerName, "BrokerName").TimestampProperty(this.FromTimestamp, "FromTimestamp").TimestampProperty(this.ToTimestamp, "ToTimestamp");

    uint IHasPayloadType.PayloadType => (uint) this.PayloadType;
  }
}
