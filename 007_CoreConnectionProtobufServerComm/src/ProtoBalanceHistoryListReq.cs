/*
 * Request for a trader's balance history between two timestamps, serialized by protobuf-net as
 * four fields. The payload type and trader id keep nullable backing fields, so each is written
 * only after being assigned and reads as a default otherwise, whereas both timestamps are required
 * and always written, including a value of 0. Log records the two timestamps first, then the
 * trader id together with its presence flag.
 */
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Interfaces;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
  [ProtoContract]
  public class ProtoBalanceHistoryListReq : IExtensible, IHasPayloadType, IProtoPerTraderListRequest, IProtoHistoryListReq, ILoggableProtoObject
  {
    private IExtension __pbn__extensionData;
    private ProtoCSPayloadType? __pbn__PayloadType;
    /// <summary>
    /// Null means no trader was given; TraderId then reads as 0 and field 2 is skipped when
    /// writing.
    /// </summary>
    private long? __pbn__TraderId;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
    }

    [ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCSPayloadType.PROTO_BALANCE_HISTORY_LIST_REQ)]
    public ProtoCSPayloadType PayloadType
    {
      get
      {
        ProtoCSPayloadType? payloadType = this.__pbn__PayloadType;
        return !payloadType.HasValue ? ProtoCSPayloadType.PROTO_BALANCE_HISTORY_LIST_REQ : payloadType.GetValueOrDefault();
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

    [ProtoMember(2, Name = "traderId")]
    public long TraderId
    {
      get
      {
        return this.__pbn__TraderId ?? 0L;
      }
      set
      {
        this.__pbn__TraderId = new long?(value);
      }
    }

    public bool ShouldSerializeTraderId()
    {
      return this.__pbn__TraderId.HasValue;
    }

    /// <summary>
    /// Returns the message to the unset state, so a later write omits field 2.
    /// </summary>
    public void ResetTraderId()
    {
      this.__pbn__TraderId = new long?();
    }

    /// <summary>
    /// IsRequired makes protobuf-net emit this even when it is 0, unlike the optional fields above.
    /// </summary>
    [ProtoMember(3, Name = "fromTimestamp", IsRequired = true)]
    public long FromTimestamp { get; set; }

    [ProtoMember(4, Name = "toTimestamp", IsRequired = true)]
    public long ToTimestamp { get; set; }

    uint IHasPayloadType.PayloadType
    {
      get
      {
        return (uint) this.PayloadType;
      }
    }

    public void Log(IProtoLogBuilder protoLogger)
    {
      protoLogger.TimestampProperty(this.FromTimestamp, "FromTimestamp").TimestampProperty(this.ToTimestamp, "ToTimestamp").Property<long>(this.TraderId, this.ShouldSerializeTraderId(), nameof (TraderId));
    }
  }
}
