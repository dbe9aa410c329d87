/*
 * Request for a trader's bonus history over a time range: an optional payload type and trader id
 * written only after assignment, plus two required timestamps that are always written. It also
 * implements IRangeable<DateTime>, whose SetFrom and SetTo turn DateTime values into the long
 * timestamps through UnixTimeFormatHelper, so callers can fill the range without converting
 * themselves. Log writes the trader id first, then the timestamps.
 */
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Interfaces;
using Core.Framework.Extension.Time;
using ProtoBuf;
using System;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
  [ProtoContract]
  public class ProtoBonusHistoryListReq : IExtensible, IHasPayloadType, IProtoPerTraderListRequest, IProtoHistoryListReq, IRangeable<DateTime>, ILoggableProtoObject
  {
    private IExtension __pbn__extensionData;
    private ProtoCSPayloadType? __pbn__PayloadType;
    private long? __pbn__TraderId;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
    }

    [ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCSPayloadType.PROTO_BONUS_HISTORY_LIST_REQ)]
    public ProtoCSPayloadType PayloadType
    {
      get
      {
        ProtoCSPayloadType? payloadType = this.__pbn__PayloadType;
        return !payloadType.HasValue ? ProtoCSPayloadType.PROTO_BONUS_HISTORY_LIST_REQ : payloadType.GetValueOrDefault();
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
        // Unset reads as 0, indistinguishable from an explicit 0 except through
        // ShouldSerializeTraderId.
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

    public void ResetTraderId()
    {
      this.__pbn__TraderId = new long?();
    }

    /// <summary>
    /// Always written because of IsRequired; a default-constructed request sends 0 for both bounds.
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
      protoLogger.Property<long>(this.TraderId, this.ShouldSerializeTraderId(), nameof (TraderId)).TimestampProperty(this.FromTimestamp, "FromTimestamp").TimestampProperty(this.ToTimestamp, "ToTimestamp");
    }

    public void SetFrom(DateTime value)
    {
      // Overwrites any raw value set earlier; only the converted long is stored, the DateTime
      // itself is not kept.
      this.FromTimestamp = UnixTimeFormatHelper.GetTotalMillisecondsFrom1970(value);
    }

    public void SetTo(DateTime value)
    {
      this.ToTimestamp = UnixTimeFormatHelper.GetTotalMillisecondsFrom1970(value);
    }
  }
}
