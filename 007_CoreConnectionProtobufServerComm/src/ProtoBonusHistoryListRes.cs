/*
 * Response page of ProtoBonusDepositWithdraw records for a trader, with a HasMore flag. As
 * IChunkyListResponse it hands out the record list through GetItems, so generic code can read
 * pages without knowing this type. Payload type, trader id and HasMore each sit in a nullable
 * field, read as the class constant, 0 or false when unset, and are written by protobuf-net only
 * after assignment. Log reports trader id, HasMore and then the list.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
  [ProtoContract]
  public class ProtoBonusHistoryListRes : IExtensible, IHasPayloadType, IChunkyListResponse<ProtoBonusDepositWithdraw>, ILoggableProtoObject
  {
    private IExtension __pbn__extensionData;
    private ProtoCSPayloadType? __pbn__PayloadType;
    private long? __pbn__TraderId;
    /// <summary>
    /// Null until set; keeps an unassigned flag off the wire rather than sending false.
    /// </summary>
    private bool? __pbn__HasMore;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
    }

    [ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCSPayloadType.PROTO_BONUS_HISTORY_LIST_RES)]
    public ProtoCSPayloadType PayloadType
    {
      get
      {
        ProtoCSPayloadType? payloadType = this.__pbn__PayloadType;
        return !payloadType.HasValue ? ProtoCSPayloadType.PROTO_BONUS_HISTORY_LIST_RES : payloadType.GetValueOrDefault();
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
    /// Created with the instance and never replaced, so GetItems and protobuf-net share the same
    /// list.
    /// </summary>
    [ProtoMember(3, Name = "bonusDepositWithdraw")]
    public List<ProtoBonusDepositWithdraw> BonusDepositWithdraw { get; } = new List<ProtoBonusDepositWithdraw>();

    [ProtoMember(4, Name = "hasMore")]
    public bool HasMore
    {
      get
      {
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

    public IList<ProtoBonusDepositWithdraw> GetItems()
    {
      // A reference conversion, not a copy: adding to or clearing the returned list changes this
      // message's BonusDepositWithdraw.
      return (IList<ProtoBonusDepositWithdraw>) this.BonusDepositWithdraw;
    }

    public void Log(IProtoLogBuilder protoLogger)
    {
      // Each scalar goes to the builder with its ShouldSerialize result so unset values can be
      // told apart from defaults.
      protoLogger.Property<long>(this.TraderId, this.ShouldSerializeTraderId(), nameof (TraderId)).Property<bool>(this.HasMore, this.ShouldSerializeHasMore(), nameof (HasMore)).ListProperty<ProtoBonusDepositWithdraw>((IList<ProtoBonusDepositWithdraw>) this.BonusDepositWithdraw, nameof (BonusDepositWithdraw), ListPropertyOptions.None);
    }
  }
}
