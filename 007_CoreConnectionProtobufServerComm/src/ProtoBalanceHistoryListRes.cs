/*
 * Response page of ProtoDepositWithdraw records for one trader, with a HasMore flag. Payload type,
 * trader id and HasMore each keep a nullable backing field: unset ones read as the class constant,
 * 0 and false, and protobuf-net writes only those that were assigned. Log reports HasMore and
 * trader id with their presence flags, then the record list.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
  [ProtoContract]
  public class ProtoBalanceHistoryListRes : IExtensible, IHasPayloadType, ILoggableProtoObject
  {
    private IExtension __pbn__extensionData;
    private ProtoCSPayloadType? __pbn__PayloadType;
    private long? __pbn__TraderId;
    /// <summary>
    /// Kept apart from false so a reply that never set the flag omits field 4 entirely instead of
    /// sending an explicit false.
    /// </summary>
    private bool? __pbn__HasMore;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
    }

    [ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCSPayloadType.PROTO_BALANCE_HISTORY_LIST_RES)]
    public ProtoCSPayloadType PayloadType
    {
      get
      {
        ProtoCSPayloadType? payloadType = this.__pbn__PayloadType;
        return !payloadType.HasValue ? ProtoCSPayloadType.PROTO_BALANCE_HISTORY_LIST_RES : payloadType.GetValueOrDefault();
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

    public void ResetTraderId()
    {
      this.__pbn__TraderId = new long?();
    }

    /// <summary>
    /// Get-only and non-null from construction; an empty list writes nothing for field 3.
    /// </summary>
    [ProtoMember(3, Name = "depositWithdraw")]
    public List<ProtoDepositWithdraw> DepositWithdraw { get; } = new List<ProtoDepositWithdraw>();

    [ProtoMember(4, Name = "hasMore")]
    public bool HasMore
    {
      get
      {
        // An unset flag reads as false, the same as an explicit false, so use
        // ShouldSerializeHasMore to tell them apart.
        return this.__pbn__HasMore ?? false;
      }
      set
      {
        this.__pbn__HasMore = new bool?(value);
      }
    }

    public bool ShouldSerializeHasMore()
    {
      return this.__pbn__HasMore.HasValue;
    }

    public void ResetHasMore()
    {
      this.__pbn__HasMore = new bool?();
    }

    uint IHasPayloadType.PayloadType
    {
      get
      {
        return (uint) this.PayloadType;
      }
    }

    public void Log(IProtoLogBuilder protoLogger)
    {
      // The bool and long overloads receive the ShouldSerialize result alongside the value, so the
      // builder is told whether each field was actually set.
      protoLogger.Property<bool>(this.HasMore, this.ShouldSerializeHasMore(), nameof (HasMore)).Property<long>(this.TraderId, this.ShouldSerializeTraderId(), nameof (TraderId)).ListProperty<ProtoDepositWithdraw>((IList<ProtoDepositWithdraw>) this.DepositWithdraw, nameof (DepositWithdraw), ListPropertyOptions.None);
    }
  }
}
